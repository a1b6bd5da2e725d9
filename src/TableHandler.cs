/*
 * Screen whose GUIText slots are assigned in the inspector. At run time it only calls Init.
 */
using UnityEngine;

public class TableHandler : GUIItemsManager {
	
	public GUIText[] _text;
	void Start() {
		Init();
	}
	
	void Update() {
	}

	}
