/*
 * Fills the tournament bracket screen with team flags from TournamentControll and lets the player
 * continue to the next match. Start always sets the eight quarterfinal flags. It sets the four
 * semifinal flags when _semifinalQualify, _finalQualify or _finalWin is set, the two final flags
 * for the last two, and the winner flag only for _finalWin. Next, in scene 2, finds the opponent
 * in the player's pairing for the current round, saves it as OppCountry, loads MainMenuScreen1 and
 * calls SetGameStatus. Update holds a timed copy of that step, gated by _quat, and Back reloads
 * scene 0.
 */
using UnityEngine;

public class QualifyTeamEvent : GUIItemsManager {
	/// <summary>
	/// Flag slots for the quarterfinal (8), semifinal (4) and final (2) rounds. Start writes that
	/// many entries, so shorter arrays throw an index exception.
	/// </summary>
	public GUITexture[] _qTeam;
	public GUITexture[] _sTeam;
	public GUITexture[] _fiTeam;
	public GUIText[] _team;
	public GUIText[] _semiTeam;
	public GUIText[] _finalTeam;
	public GUIText _finalWinTeam;
  	public GUITexture _finalWinTeamImage;
	/// <summary>
	/// Time.time when Start ran; Update measures _delay from it.
	/// </summary>
	float mtime;
	public float _delay;
	public bool _quat;
	void Start () {
		Init();
		mtime = Time.time;
		// Team ids in _qualifyQTeamName index _teamFlag, so each slot shows the flag of the team
		// placed there.
		for(int i=0;i<8;i++){
			_qTeam[i].texture = TournamentControll.instances._teamFlag[TournamentControll.instances._qualifyQTeamName[i]];

		}
		// Later rounds rewrite the earlier slots, so _finalQualify and _finalWin also fill the
		// semifinal flags even without _semifinalQualify.
		if(TournamentControll.instances._semifinalQualify){
			for(int i=0;i<4;i++){
				_sTeam[i].texture = TournamentControll.instances._teamFlag[TournamentControll.instances._quaSfTeamName[i]];
			}
		}
		if(TournamentControll.instances._finalQualify){
			for(int i=0;i<4;i++){
				_sTeam[i].texture = TournamentControll.instances._teamFlag[TournamentControll.instances._quaSfTeamName[i]];
			}
				for(int i=0;i<2;i++){
					_fiTeam[i].texture = TournamentControll.instances._teamFlag[TournamentControll.instances._finalTeam[i]];

				}

			}

		if(TournamentControll.instances._finalWin){
			for(int i=0;i<4;i++){
				_sTeam[i].texture = TournamentControll.instances._teamFlag[TournamentControll.instances._quaSfTeamName[i]];
			}
			for(int i=0;i<2;i++){
				_fiTeam[i].texture = TournamentControll.instances._teamFlag[TournamentControll.instances._finalTeam[i]];
			}

			// The winner image is taken from _playerTeam, so on _finalWin the player's own flag is
			// shown as the winner.
			_finalWinTeamImage.texture = TournamentControll.instances._teamFlag[TournamentControll.instances._playerTeam];

	}
		// Cleared on every Start, overriding any value set in the inspector.
		_quat = false;
		}
		void Update(){
			if(_quat){
		// Waits until _delay seconds have passed since Start, then clears _quat first so this step
		// does not repeat.
		if(Time.time - mtime > _delay){
				_quat = false;
		if(Application.loadedLevel == 2 && _quat){
		// Rounds are tried in the order quarterfinal, semifinal, final, and the first flag that is
		// set decides which array is searched.
		if(TournamentControll.instances._myTeamqualify){

			// Uses the same pairing rule as Next in OnSelectedEvent.
			if(TournamentControll.instances._qualifyQTeamName[0] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[1]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else if(TournamentControll.instances._qualifyQTeamName[1] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[0]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else if(TournamentControll.instances._qualifyQTeamName[2] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[3]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else if(TournamentControll.instances._qualifyQTeamName[3] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[2]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else if(TournamentControll.instances._qualifyQTeamName[4] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[5]);
				
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else if(TournamentControll.instances._qualifyQTeamName[5] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[4]);
				
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else if(TournamentControll.instances._qualifyQTeamName[6] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[7]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else{
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[6]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}
				
			
		}
		else if(TournamentControll.instances._semifinalQualify){
			if(TournamentControll.instances._quaSfTeamName[0] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._quaSfTeamName[1]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else if(TournamentControll.instances._quaSfTeamName[1] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._quaSfTeamName[0]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else if(TournamentControll.instances._quaSfTeamName[2] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._quaSfTeamName[3]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else{
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._quaSfTeamName[2]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}

		}
		else if(TournamentControll.instances._finalQualify){

			if(TournamentControll.instances._finalTeam[0] == TournamentControll.instances._playerTeam){
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._finalTeam[1]);
				
				_screenManager.LoadScreen("MainMenuScreen1");
			}
			else{
				PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._finalTeam[0]);
				_screenManager.LoadScreen("MainMenuScreen1");
			}
		}
			TournamentControll.instances.SetGameStatus();
			
			}
			}
		}
	}
	public override void OnSelectedEvent(GUIItem item) {
		if((meState == eGUI_ITEMS_MANAGER_STATE.Settled) && (_screenManager != null))
		{		
			// Back leaves the tournament by loading scene 0.
			if (item.name == "Back"){

				Application.LoadLevel (0);
			}
			// Next does anything only in scene 2.
			if (item.name == "Next" && Application.loadedLevel == 2){

				if(TournamentControll.instances._myTeamqualify){
					
					// Slots pair as 0-1, 2-3, 4-5 and 6-7, and the opponent is the other slot of
					// the player's pair; for example, a player in slot 5 stores slot 4's team. The
					// final else covers slot 7 and also a player found in none of slots 0 to 6,
					// storing slot 6.
					if(TournamentControll.instances._qualifyQTeamName[0] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[1]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else if(TournamentControll.instances._qualifyQTeamName[1] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[0]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else if(TournamentControll.instances._qualifyQTeamName[2] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[3]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else if(TournamentControll.instances._qualifyQTeamName[3] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[2]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else if(TournamentControll.instances._qualifyQTeamName[4] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[5]);
						
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else if(TournamentControll.instances._qualifyQTeamName[5] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[4]);
						
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else if(TournamentControll.instances._qualifyQTeamName[6] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[7]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else{
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._qualifyQTeamName[6]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					
					
				}
				else if(TournamentControll.instances._semifinalQualify){
					// Semifinal pairs are 0-1 and 2-3. A player not in slots 0 to 2 is taken as
					// slot 3 and meets slot 2.
					if(TournamentControll.instances._quaSfTeamName[0] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._quaSfTeamName[1]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else if(TournamentControll.instances._quaSfTeamName[1] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._quaSfTeamName[0]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else if(TournamentControll.instances._quaSfTeamName[2] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._quaSfTeamName[3]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else{
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._quaSfTeamName[2]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					
				}
				
				else if(TournamentControll.instances._finalQualify){
					
					// The final has two slots: a player in slot 0 meets slot 1, and any other
					// player meets slot 0.
					if(TournamentControll.instances._finalTeam[0] == TournamentControll.instances._playerTeam){
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._finalTeam[1]);
						
						_screenManager.LoadScreen("MainMenuScreen1");
					}
					else{
						PlayerPrefs.SetInt("OppCountry",TournamentControll.instances._finalTeam[0]);
						_screenManager.LoadScreen("MainMenuScreen1");
					}
				}

				// Runs after OppCountry is saved, and also when no round flag was set and no
				// screen was loaded.
				TournamentControll.instances.SetGameStatus();
			}
		
		}
	}
}
