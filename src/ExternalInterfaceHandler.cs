using UnityEngine;

/// <summary>
/// The game's bridge to the phone's services: ads, the store, achievements and the leaderboard.
/// </summary>
public class ExternalInterfaceHandler {
	public static readonly ExternalInterfaceHandler Instance = new ExternalInterfaceHandler();

	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

	public void Initialise () {
		NativeServices.Initialise();
	}
	/// <summary>
	/// ApplicationQuit quits; every other request goes to the native services, whose answer reaches
	/// callBack, where one is given.
	/// </summary>
	public void SendRequest (eEXTERNAL_REQ_TYPE reqType, string requestedId, ReceivedCallBack callBack) {
		if (reqType == eEXTERNAL_REQ_TYPE.ApplicationQuit) {
			Application.Quit();
			return;
		}
		string status = NativeServices.Request(reqType, requestedId);
		if (callBack != null)
			callBack(reqType, requestedId, status);
	}
}
