/*
 * Popup that closes its screen manager one second after Start, or earlier on Back. mClosed keeps
 * the timed close from repeating every frame.
 */
using UnityEngine;

public class SelectionPopUp : GUIItemsManager {
	float mtime;
	bool mClosed;
	
	void Start () {
		Init();
		mtime = Time.time;
	}
	void Update(){

		if(Time.time - mtime > 1 && !mClosed){
			_screenManager.closeScreenManager();
			mClosed = true;
		}
	}
	public override void OnSelectedEvent(GUIItem item) {
		if((meState == eGUI_ITEMS_MANAGER_STATE.Settled) && (_screenManager != null))
		{		
			if (item.name == "Back"){
				_screenManager.closeScreenManager();
			}

		}
	}
	
	}
