// Stand-in for the phone's native services (full-screen and banner ads, the store, achievements,
// leaderboard), which are not on these machines: it records and prints each request. The store
// answers unpaid ("false"); only a test can set it to pay.
using System.Collections.Generic;

public static class NativeServices {
	public static int _initialised;
	public static List<string> _requests = new List<string>();
	internal static bool mStorePays;

	public static void Initialise () {
		_initialised++;
		System.Console.WriteLine("native services: initialised");
	}
	public static string Request (eEXTERNAL_REQ_TYPE reqType, string requestedId) {
		string request = reqType + " " + requestedId;
		_requests.Add(request);
		System.Console.WriteLine("native services: " + request);
		bool store = reqType == eEXTERNAL_REQ_TYPE.InAppConsumable || reqType == eEXTERNAL_REQ_TYPE.InAppNonConsumable;
		return store && mStorePays ? "true" : "false";
	}
}
