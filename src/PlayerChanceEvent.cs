/*
 * Popup that decides whose turn comes next. Its screen manager closes as soon as the entry
 * animation ends, and on exit either the AI is told to throw or the player's turn is set up. A
 * GameScreenManager found in Start makes the exit set _firstTimeMainmenucall, so the lookup
 * happens only while that flag is false.
 */
using UnityEngine;

public class PlayerChanceEvent : GUIItemsManager {
	
	GameObject mMainScreenManager;
	public bool _aichnace;
	ScreenManager screen;
	
	void Start () {
		Init();
		if(TournamentControll.instances._firstTimeMainmenucall == false){
			mMainScreenManager = GameObject.Find ("GameScreenManager");
			screen = mMainScreenManager.GetComponent<ScreenManager>();
	}
			
	}
	void Update(){
		
	}
	public override void OnEntryAnimationCompleted()
	{
		_screenManager.closeScreenManager();
	}
	public override void OnExitAnimationCompleted()
	{
		
		// When _aichnace is true the AI gets the chance and throws. Otherwise the player gets it,
		// with flicking and the post-popup flag reset.
		if(_aichnace){
			GameManaging.instance._aichance= true;
			GameManaging.instance._throwAi = true;
		}
		else{
			GameManaging.instance._playerChance = true;
			
			FlickHandlerScript.instance.startflick = false;
			TournamentControll.instances._afterPopOver = false;

		
		}
		if(mMainScreenManager != null){
			TournamentControll.instances._firstTimeMainmenucall = true;
		}
	}
}
