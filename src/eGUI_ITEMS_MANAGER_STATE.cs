/// <summary>
/// Where a screen is: entering, settled (it takes taps) or exiting.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE {
	Entering,
	Settled,
	Exiting
}
