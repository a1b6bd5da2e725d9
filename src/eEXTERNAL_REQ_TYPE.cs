/// <summary>
/// The requests the game sends to the phone's services through ExternalInterfaceHandler.
/// </summary>
public enum eEXTERNAL_REQ_TYPE {
	Show_FullScreen_Ads,
	Hide_Banner_Ads,
	ApplicationQuit,
	InAppConsumable,
	InAppNonConsumable,
	Show_Achievement,
	Show_Score
}
