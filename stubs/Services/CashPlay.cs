// Stand-in for the cash-play (real-money play) service, which is not on these machines: it records and
// prints what it is asked. No session ever opens (the service, its sign-in and its payments are not
// here), so nothing further happens.
using System.Collections.Generic;

public class CashPlayHandler {
	public static readonly CashPlayHandler Instance = new CashPlayHandler();
	public static List<string> _requests = new List<string>();

	public void Initialize (bool value) {
		Record("Initialize " + value);
	}
	public void StartSession () {
		Record("StartSession");
	}
	internal static void Record (string request) {
		_requests.Add(request);
		System.Console.WriteLine("cash play: " + request);
	}
}

public class CashPlayIn {
	public static readonly CashPlayIn Instance = new CashPlayIn();

	public void InCashPLay () {
		CashPlayHandler.Record("InCashPLay");
	}
}
