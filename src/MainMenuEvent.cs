/*
 * Drives the main menu. On load it restores the chosen country and group, the sound setting and
 * the remove-ads state from PlayerPrefs, may request a full-screen ad, and starts any pending
 * CashPlay session. Button presses arrive through OnSelectedEvent, which writes mode flags to
 * PlayerPrefs and loads the next screen, toggles sound, or sends requests to
 * ExternalInterfaceHandler. A purchase result comes back through InAppPurchase. Update pulses the
 * _nation scale while mglowing is set and sends a quit request on Escape.
 */
using UnityEngine;
using System.Collections;

public class MainMenuEvent : GUIItemsManager {
	public string[] _groupATeam;
	public string[] _groupBTeam;
	public string[] _groupCTeam;
	public string[] _groupDTeam;
	public string[] _groupETeam;
	public string[] _groupFTeam;
	public string[] _groupGTeam;
	public string[] _groupHTeam;
	public string[] _TotalCountry;
	/// <summary>
	/// Index of the selected country. It is loaded from and written back to the SelectedCountry
	/// preference, and each run of four consecutive values forms one group.
	/// </summary>
	public int Counter;
	public GUIText _currentCountry;
	public GUIText _group;
	/// <summary>
	/// Group number from 1 to 8, derived from Counter. When tournament mode starts it is also the
	/// index into _loadScreen, so entry 0 of _loadScreen is not reached through this path.
	/// </summary>
	public int _groupSelection;
	public string[] _loadScreen;
	public AudioSource _clip;
	GameObject mMainCamera;
	public Texture2D[] _audioImage;
	public GUIItemButton _audioButton;
	public GameObject _subScreenManager;
	public GameObject _sub;
	public GUIItemButton _removeAdd;
	public Transform _nation;
	/// <summary>
	/// Set when the tournament sub-screen is instantiated and cleared by the other menu buttons.
	/// While it is true, Update pulses _nation's scale.
	/// </summary>
	bool mglowing;
	/// <summary>
	/// The two x/y scales that _nation swings between. mcurrentPoint holds whichever one it is
	/// moving toward.
	/// </summary>
	public Vector2 _intialPoint;
	public Vector2 _endingPoint;
	Vector2 mcurrentPoint;

	/// <summary>
	/// Static, so it survives scene reloads. Once it is true, later Awakes skip initialising
	/// ExternalInterfaceHandler, and Start may request a full-screen ad.
	/// </summary>
	static bool HasLaunched;
	public static bool IsOnReStart;
 
	void Awake () {
		if(!MainMenuEvent.HasLaunched)
		{
			ExternalInterfaceHandler.Instance.Initialise();
		StartCoroutine("mDelay");
		}
	
	}
	/// <summary>
	/// Sets HasLaunched two seconds after the first Awake, so a Start in that same first load finds
	/// it false and shows no full-screen ad.
	/// </summary>
	IEnumerator mDelay()
	{
		yield return new WaitForSeconds(2f);
		MainMenuEvent.HasLaunched =true;
		
	}
	void Start () {

			Init();

		// GameOver chooses the ad request. A value of 0 sends id "2", 1 sends id "3" and resets
		// the flag to 0, and any other value is only reset to 0.
		if(MainMenuEvent.HasLaunched){
		 if(PlayerPrefs.GetInt("GameOver") == 0){
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2", null);
			}
			else if(PlayerPrefs.GetInt("GameOver") == 1){
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3", null);
				PlayerPrefs.SetInt("GameOver",0);
			}
			else{
				PlayerPrefs.SetInt("GameOver",0);
			}		
	
		}
	
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);

		mcurrentPoint = _endingPoint;

		PlayerPrefs.SetInt("ToStates",0);
		Counter = PlayerPrefs.GetInt("SelectedCountry");

		// Maps Counter in 0..31 to group Counter/4 + 1; for example Counter 9 falls in 8..11 and
		// gives group 3. Values outside 0..31 match no branch and leave _groupSelection unchanged.
		if(Counter < 4){
			_groupSelection = 1;
		}
		if(Counter >= 4 && Counter< 8){
			_groupSelection = 2;
		}
		if(Counter >= 8 && Counter<12){
			_groupSelection = 3;
		}
		if(Counter >= 12 && Counter<16){
			_groupSelection = 4;
		}
		if(Counter >= 16 && Counter<20){
			_groupSelection = 5;
		}
		if(Counter >= 20 && Counter<24){
			_groupSelection = 6;
		}
		if(Counter >= 24 && Counter<28){
			_groupSelection = 7;
		}
		if(Counter >= 28 && Counter<32){
			_groupSelection = 8;
		}
		mMainCamera = GameObject.Find("Main Camera");
		// Audio 0 means sound on and uses images 0 and 1 for the normal and selected states. Audio
		// 1 means muted and uses images 2 and 3. Any other value changes neither the volume nor
		// the images.
		if(PlayerPrefs.GetInt("Audio") == 0){
			AudioListener.volume = 1;
			_audioButton.guiTexture.texture = _audioImage[0];
			_audioButton._texNormalState = _audioImage[0];
			_audioButton._texSelectedState = _audioImage[1];
			mMainCamera.audio.volume = 1;
		}
		if(PlayerPrefs.GetInt("Audio") == 1){
			AudioListener.volume = 0;
			_audioButton.guiTexture.texture = _audioImage[2];
			_audioButton._texNormalState = _audioImage[2];
			_audioButton._texSelectedState = _audioImage[3];
			mMainCamera.audio.volume = 0;
		}

		// CashPlayStart is cleared after the session starts, so only the first Start that sees it
		// set starts a session.
		if(PlayerPrefs.GetInt("CashPlayStart") == 1){

			CashPlayHandler.Instance.StartSession();
		
			
			PlayerPrefs.SetInt("CashPlayStart",0);
		}
		
			CashPlayHandler.Instance.Initialize(false);
		
		// Removeaddsave is written by InAppPurchase, so the button stays disabled on later loads.
		if(PlayerPrefs.GetInt("Removeaddsave") == 1){
			_removeAdd.setDisabled(true);

			
		}
	
	}
	void Update(){

		if(mglowing){
			// The scale moves at most 0.08 per second, and z is kept as it is, so only x and y
			// change.
			_nation.transform.localScale = Vector3.MoveTowards(_nation.transform.localScale,new Vector3(mcurrentPoint.x,mcurrentPoint.y, _nation.transform.localScale.z), 0.08f*Time.deltaTime);
			if(Vector3.Distance(_nation.transform.localScale,new Vector3(mcurrentPoint.x,mcurrentPoint.y, _nation.transform.localScale.z)) < 0.001f ){
				// When the target is reached it flips to the other endpoint. Only x is compared to
				// tell which endpoint that was.
				if(mcurrentPoint.x == _endingPoint.x){
					mcurrentPoint = _intialPoint;
				}
				else{
					mcurrentPoint = _endingPoint;
				}
			}
		}
		if ((Input.GetKeyUp(KeyCode.Escape)) && (meState == eGUI_ITEMS_MANAGER_STATE.Settled) && (_screenManager != null))
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
	}

    public void OnSubScreenSelectedEvent(GUIItem item)
    {
		Debug.Log(item.name+"here");

        if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
            return;
    }
	

	public override void OnSelectedEvent(GUIItem item){
		// Input is ignored while the menu is not settled or has no screen manager.
		if ((meState == eGUI_ITEMS_MANAGER_STATE.Settled) && (_screenManager != null))
		{
				if (item.name == "Removeadd")
				{
					Debug.Log("Removeadd");
					    
					    mglowing = false;
						// Request id "1" matches case "1" in InAppPurchase, which saves the
						// purchase and disables the button.
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", new ExternalInterfaceHandler.ReceivedCallBack(InAppPurchase));
				}

				if (item.name == "Achivement")
				{
					mglowing = false;
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement, string.Empty, null);
				}
			
				if (item.name == "GameCenter")
				{
					mglowing = false;
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, null);
				}
				// The _sub == null checks block these buttons while the tournament sub-screen
				// object exists.
				if (item.name == "CountrySelectionButton" && _sub == null){
						mglowing = false;

						_screenManager.LoadScreen("countrySelection");
					}

				if (item.name == "Sound" && _sub == null){
					mglowing = false;
					// Toggles the setting: 0 becomes 1 (muted) and any other value becomes 0. The
					// image pairs are the same as in Start.
					if(PlayerPrefs.GetInt("Audio") == 0){
								PlayerPrefs.SetInt("Audio",1);
								AudioListener.volume = 0;
							mMainCamera.audio.volume = 0;
								_audioButton.guiTexture.texture = _audioImage[2];
							_audioButton._texNormalState = _audioImage[2];
							_audioButton._texSelectedState = _audioImage[3];
					}
					else{
								PlayerPrefs.SetInt("Audio",0);
							AudioListener.volume = 1;
						mMainCamera.audio.volume = 1;	
							_audioButton.guiTexture.texture = _audioImage[0];	
							_audioButton._texNormalState = _audioImage[0];
							_audioButton._texSelectedState = _audioImage[1];		
					}	
				}

				if (item.name == "TournamentMode" && _sub == null){
					// If FirstTimeCall is 1, tournament mode starts at once with the group's
					// screen from _loadScreen. Otherwise the sub-screen prefab is instantiated and
					// the pulse begins.
					if(PlayerPrefs.GetInt("FirstTimeCall") == 1){

															PlayerPrefs.SetInt("Mode",1);
															PlayerPrefs.SetInt("CashPlay",1);
					
						_screenManager.LoadScreen(_loadScreen[_groupSelection]);
					}
					else{
			_sub = (GameObject)Instantiate(_subScreenManager);
			mglowing = true;
					}
					
				}
				else if (item.name == "TimeAttacked" && _sub == null){

					mglowing = false;
					// Mode 2 with CashPlay 1 loads the loading screen directly. The next branch
					// sets CashPlay 2 and starts a CashPlay session instead of loading a screen.
					PlayerPrefs.SetInt("Mode",2);
						PlayerPrefs.SetInt("CashPlay",1);
					_screenManager.LoadScreen("LoadingScreen1");


				}
				else if (item.name == "TimeAttackedCashPlayed" && _sub == null){
					mglowing = false;
						PlayerPrefs.SetInt("Mode",2);
								PlayerPrefs.SetInt("CashPlay",2);
							Debug.Log("Print="+PlayerPrefs.GetInt("CashPlay"));

									CashPlayHandler.Instance.StartSession();

				}
				else if (item.name == "RIGHTBUTTON1111111"){
					
					
					// Counter is saved before it is used. The group text and _groupSelection
					// follow the same four-per-group mapping as Start; for example, stepping from
					// 7 to 8 shows Group C.
					Counter = Counter + 1;
					
					PlayerPrefs.SetInt("SelectedCountry",Counter);
					_currentCountry.text = _TotalCountry[Counter];
					if(Counter < 4){
						_group.text = "Group A";
					}


					if(Counter < 4){
								_group.text = "Group A";
						_groupSelection = 1;
					}
					if(Counter >= 4 && Counter< 8){
								_group.text = "Group B";
						_groupSelection = 2;
					}
					if(Counter >= 8 && Counter<12){
								_group.text = "Group C";
						_groupSelection = 3;
					}
					if(Counter >= 12 && Counter<16){
								_group.text = "Group D";
						_groupSelection = 4;
					}
					if(Counter >= 16 && Counter<20){
								_group.text = "Group E";
						_groupSelection = 5;
					}
					if(Counter >= 20 && Counter<24){
								_group.text = "Group F";
						_groupSelection = 6;
					}
					if(Counter >= 24 && Counter<28){
								_group.text = "Group G";
						_groupSelection = 7;
					}
					if(Counter >= 28 && Counter<32){
								_group.text = "Group H";
						_groupSelection = 8;
					}
				}
				else if (item.name == "LEFTBUUTON22222222"){
					
					
					
					// Works like the right button but steps down; for example, 8 to 7 returns to
					// Group B.
					Counter = Counter - 1;
					
					PlayerPrefs.SetInt("SelectedCountry",Counter);
					_currentCountry.text = _TotalCountry[Counter];
					if(Counter < 4){
						_group.text = "Group A";
					}
					


					if(Counter < 4){
								_group.text = "Group A";
						_groupSelection = 1;
					}
					if(Counter >= 4 && Counter< 8){
								_group.text = "Group B";
						_groupSelection = 2;
					}
					if(Counter >= 8 && Counter<12){
								_group.text = "Group C";
						_groupSelection = 3;
					}
					if(Counter >= 12 && Counter<16){
								_group.text = "Group D";
						_groupSelection = 4;
					}
					if(Counter >= 16 && Counter<20){
								_group.text = "Group E";
						_groupSelection = 5;
					}
					if(Counter >= 20 && Counter<24){
								_group.text = "Group F";
						_groupSelection = 6;
					}
					if(Counter >= 24 && Counter<28){
								_group.text = "Group G";
						_groupSelection = 7;
					}
					if(Counter >= 28 && Counter<32){
								_group.text = "Group H";
						_groupSelection = 8;
					}
				}
			
		}

	}

	/// <summary>
	/// Only a status of "true" counts as success, and only consumable id "1" has an effect: it
	/// saves Removeaddsave and disables the remove-ads button.
	/// </summary>
	void InAppPurchase(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Debug.Log("reqType  " + reqType);


		switch (reqType)
		{
			case eEXTERNAL_REQ_TYPE.InAppConsumable:
				if (receivedStatus == "true")
				{
					// Either save the received value or use it in the game scene
					switch (requestedId)
					{
						case "1":
							PlayerPrefs.SetInt("Removeaddsave",1);
							DisableAddButton();
							break;
						case "2":
							Debug.Log("InAppConsumable: Request 2 completed");
						break;
						 case "3":
						break;
					}
				}
				break;

			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				if (receivedStatus == "true")
				{
					switch (requestedId)
					{
					}
				}
				break;



		}
	}
	void DisableAddButton(){
		Debug.Log("DisableAddButton");
		_removeAdd.setDisabled(true);

	}
	/// <summary>
	/// Once the menu's entry animation completes, control passes to CashPlayIn.
	/// </summary>
	public override void OnEntryAnimationCompleted()
    {
		CashPlayIn.Instance.InCashPLay();
		
    }
	}
