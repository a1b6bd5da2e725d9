/*
 * Pause screen. Main menu reloads scene 0, and the Resume buttons load either the main menu screen
 * or the tournament player screen. Escape picks between the two using the Resume preference and
 * does nothing for other values. When the exit animation finishes, GameResume is invoked.
 */
using UnityEngine;

public class ResumeEvent : GUIItemsManager {
	void Start () {
	Init();
	}
	
	public override void OnSelectedEvent(GUIItem item) {
		if((meState == eGUI_ITEMS_MANAGER_STATE.Settled) && (_screenManager != null))
		{		
			if (item.name == "MianMenu"){
				Application.LoadLevel (0);
			}
			else if (item.name == "Resume"){
				_screenManager.LoadScreen("MainMenuScreen");
			}
			else if (item.name == "Resume1"){
				_screenManager.LoadScreen("TournamentPlayerScreen");
			}
		}
	}
	
	void Update(){
		if ((Input.GetKeyUp(KeyCode.Escape)) && (meState == eGUI_ITEMS_MANAGER_STATE.Settled) && (_screenManager != null)){
			if(PlayerPrefs.GetInt("Resume") == 2)
				_screenManager.LoadScreen("MainMenuScreen");
			else if(PlayerPrefs.GetInt("Resume") == 1)
				_screenManager.LoadScreen("TournamentPlayerScreen");
		}
	}
	public override void OnExitAnimationCompleted()
	{
		EventManaging.instance.GameResume.Invoke();
		
	}
}
