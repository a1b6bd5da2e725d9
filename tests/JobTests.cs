// One test a job of the scripts, each through the level the example builds, played as the player would.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All tests share the engine's static state (objects, routines, saved ints and service logs), so
/// parallel runs are turned off and each test begins with Fresh.
/// </summary>
public class JobTests {
	/// <summary>A fresh run of the game with the given saved ints, the level loaded and half a second played.</summary>
	static void Start (int level, params (string key, int value)[] prefs) {
		Fresh(prefs);
		// Loading destroys every root object left by the previous test, even though nothing here
		// clears Engine's object list.
		Host.Load(level);
		Host.Wait(0.5f);
	}
	static void Fresh (params (string key, int value)[] prefs) {
		PlayerPrefs.DeleteAll();
		foreach (var pref in prefs)
			PlayerPrefs.SetInt(pref.key, pref.value);
		// HasLaunched survives level loads and tests; clearing it makes the next menu load act as
		// a first launch, as the checks on Initialise and the ads below expect.
		typeof(MainMenuEvent).GetField("HasLaunched", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		NativeServices._initialised = 0;
		NativeServices._requests.Clear();
		// The store answers unpaid unless a test turns this on.
		NativeServices.mStorePays = false;
		CashPlayHandler._requests.Clear();
		Engine.HasQuit = false;
	}
	/// <summary>
	/// Throws if no active object has that name, so a check made through it also shows that the
	/// item is up.
	/// </summary>
	static T Find<T> (string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	static string Texture (string name) { return Find<GUITexture>(name).texture.name; }
	static string Text (string name) { return Find<GUIText>(name).text; }
	static void Tap (string name) {
		Host.Tap(name);
		// Half a second lets the exit and entry animations, 0.1 s each by default, finish before
		// the next check.
		Host.Wait(0.5f);
	}

	[Fact]
	public void MenuLaunchRestoresTheSavedGame () {
		// The saved state: sound off, country 13, ads removed, a cash-play start pending, and
		// FirstTimeCall set.
		Start(0, ("Audio", 1), ("SelectedCountry", 13), ("Removeaddsave", 1), ("CashPlayStart", 1), ("FirstTimeCall", 1));
		Assert.Equal(1, NativeServices._initialised);
		// The request is reqType, a space, then an id, and here the id is empty.
		Assert.Equal(new[] { "Hide_Banner_Ads " }, NativeServices._requests);
		Assert.Equal(("SoundOff", 0f, 0f), (Texture("Sound"), AudioListener.volume, GameObject.Find("Main Camera").audio.volume));
		// The pending cash-play start is used up: three requests in this order, then CashPlayStart
		// goes back to 0.
		Assert.Equal(new[] { "StartSession", "Initialize False", "InCashPLay" }, CashPlayHandler._requests);
		Assert.Equal(0, PlayerPrefs.GetInt("CashPlayStart"));
		// Since Removeaddsave is already 1, the tap sends no store request.
		Tap("Removeadd");
		Assert.Equal(new[] { "Hide_Banner_Ads " }, NativeServices._requests);
		Tap("TournamentMode");
		// Country 13 is in the fourth block of four (13 / 4 = 3), so it opens group D.
		Assert.Equal("GroupDScreen", Host.Screens());
	}

	[Fact]
	public void ReturnToTheMenuShowsTheAdForHowTheLastGameEnded () {
		Start(0);
		// A first launch brings no full-screen ad, even after two seconds.
		Host.Wait(2);
		Assert.DoesNotContain(NativeServices._requests, r => r.StartsWith("Show_FullScreen_Ads"));
		// Later loads request the ad with id 2, or with id 3 when GameOver is set, which also
		// clears GameOver; Initialise still runs only once.
		Host.Load(0);
		Host.Wait(0.5f);
		Assert.Contains("Show_FullScreen_Ads 2", NativeServices._requests);
		PlayerPrefs.SetInt("GameOver", 1);
		Host.Load(0);
		Host.Wait(0.5f);
		Assert.Contains("Show_FullScreen_Ads 3", NativeServices._requests);
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
		Assert.Equal(1, NativeServices._initialised);
	}

	[Fact]
	public void CountryStepsRightAndLeftAcrossGroups () {
		Start(0, ("SelectedCountry", 3));
		// Stepping right from 3, Cameroon, the last of group A, gives 4, Spain, the first of group
		// B; two steps left give 2, Mexico; the saved country follows every step.
		Tap("RIGHTBUTTON1111111");
		Assert.Equal(("Spain", "Group B", 4), (Text("CountryName"), Text("GroupName"), PlayerPrefs.GetInt("SelectedCountry")));
		Tap("LEFTBUUTON22222222");
		Tap("LEFTBUUTON22222222");
		Assert.Equal(("Mexico", "Group A", 2), (Text("CountryName"), Text("GroupName"), PlayerPrefs.GetInt("SelectedCountry")));
		PlayerPrefs.SetInt("FirstTimeCall", 1);
		Tap("TournamentMode");
		Assert.Equal("GroupAScreen", Host.Screens());
	}

	[Fact]
	public void SoundTogglesBothWaysAndShowsPressedState () {
		Start(0);
		// SendMessage is called directly so that the pressed texture can be checked between down
		// and up.
		GameObject.Find("Sound").SendMessage("OnMouseDown");
		Assert.Equal("SoundOn pressed", Texture("Sound"));
		GameObject.Find("Sound").SendMessage("OnMouseUp");
		// Audio 1 goes with sound off, where both the listener and the camera's source are at
		// volume 0; a second tap undoes all three.
		Assert.Equal(("SoundOff", 1, 0f, 0f), (Texture("Sound"), PlayerPrefs.GetInt("Audio"), AudioListener.volume, GameObject.Find("Main Camera").audio.volume));
		Tap("Sound");
		Assert.Equal(("SoundOn", 0, 1f, 1f), (Texture("Sound"), PlayerPrefs.GetInt("Audio"), AudioListener.volume, GameObject.Find("Main Camera").audio.volume));
	}

	[Fact]
	public void RemoveAdsOnlyWhenTheStorePays () {
		Start(0);
		// An unpaid answer leaves the ads in place; once the store pays, Removeaddsave becomes 1
		// and later taps send nothing.
		Tap("Removeadd");
		Assert.Contains("InAppConsumable 1", NativeServices._requests);
		Assert.Equal(0, PlayerPrefs.GetInt("Removeaddsave"));
		NativeServices.mStorePays = true;
		Tap("Removeadd");
		Assert.Equal(1, PlayerPrefs.GetInt("Removeaddsave"));
		NativeServices._requests.Clear();
		Tap("Removeadd");
		Assert.Empty(NativeServices._requests);
	}

	[Fact]
	public void AchievementsAndLeaderboardReachTheServices () {
		Start(0);
		Tap("Achivement");
		Tap("GameCenter");
		// Skip(1) leaves out the launch's Hide_Banner_Ads request.
		Assert.Equal(new[] { "Show_Achievement ", "Show_Score " }, NativeServices._requests.Skip(1));
	}

	[Fact]
	public void ModeButtonsSetTheModeAndOpenTheirScreen () {
		Start(0);
		Tap("TimeAttackedCashPlayed");
		// The cash-play time attack saves Mode 2 and CashPlay 2 and starts a session; the plain
		// time attack keeps Mode 2, sets CashPlay 1 and opens LoadingScreen1.
		Assert.Equal((2, 2, "StartSession"), (PlayerPrefs.GetInt("Mode"), PlayerPrefs.GetInt("CashPlay"), CashPlayHandler._requests.Last()));
		Tap("TimeAttacked");
		Assert.Equal((2, 1, "LoadingScreen1"), (PlayerPrefs.GetInt("Mode"), PlayerPrefs.GetInt("CashPlay"), Host.Screens()));
		// Restarts, since the menu screen has been replaced.
		Start(0);
		Tap("CountrySelectionButton");
		Assert.Equal("countrySelection", Host.Screens());
	}

	[Fact]
	public void TournamentModeFirstTimeShowsThePopUpAndBlocksTheMenu () {
		// Country 20 without FirstTimeCall: the tap opens the pop-up over the menu and scales up
		// Nation.
		Start(0, ("SelectedCountry", 20));
		Tap("TournamentMode");
		Assert.Equal("MainMenu, SelectionPopUp", Host.Screens());
		Assert.True(Find<Transform>("Nation").localScale.x > 1);
		// Host.Tap waits for nothing, and taps on the menu while the pop-up is up are expected to
		// change nothing.
		foreach (string item in new[] { "Sound", "TimeAttacked", "TournamentMode" })
			Host.Tap(item);
		Assert.Equal(("SoundOn", 0, "MainMenu, SelectionPopUp"), (Texture("Sound"), PlayerPrefs.GetInt("Mode"), Host.Screens()));
		// A second later the pop-up has closed by itself.
		Host.Wait(1);
		Assert.Equal("MainMenu", Host.Screens());
		// Country 20 is in the sixth block (20 / 4 = 5), so it opens group F; tournament mode
		// saves Mode 1 and CashPlay 1.
		PlayerPrefs.SetInt("FirstTimeCall", 1);
		Tap("TournamentMode");
		Assert.Equal((1, 1, "GroupFScreen"), (PlayerPrefs.GetInt("Mode"), PlayerPrefs.GetInt("CashPlay"), Host.Screens()));
	}

	[Fact]
	public void EscapeQuitsOnlyOnceTheMenuHasSettled () {
		Fresh();
		Host.Load(0);
		// Two frames in, the menu is expected to be still entering, so this first Escape does not
		// quit; the second, after it has settled, does.
		Host.Wait(0.1f);
		// A KeyUp counts only during the next frame.
		Engine.KeyUp(KeyCode.Escape);
		Host.Wait(0.5f);
		Assert.False(Engine.HasQuit);
		Engine.KeyUp(KeyCode.Escape);
		Host.Wait(0.1f);
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void PlayerChancePopUpGivesTheTurn () {
		Start(1);
		Assert.True(GameManaging.instance._playerChance);
		Assert.False(GameManaging.instance._aichance);
		Assert.True(TournamentControll.instances._firstTimeMainmenucall);
		// By now the pop-up's manager has destroyed itself.
		Assert.Null(GameObject.Find("PlayerChancePopUp"));
		Host.Load(1);
		// The value is set on the inactive prefab before any frame runs, so the copy shown at
		// Start gets it through Instantiate's field copy.
		GameObject.Find("PlayerChancePopUp").transform.GetChild(0).GetComponent<PlayerChanceEvent>()._aichnace = true;
		Host.Wait(0.5f);
		Assert.Equal((true, true, false), (GameManaging.instance._aichance, GameManaging.instance._throwAi, GameManaging.instance._playerChance));
	}

	[Theory]
	[InlineData(1, 5, 4)]
	[InlineData(2, 6, 7)]
	[InlineData(3, 9, 8)]
	public void QualifyScreenShowsTheRoundsAndNextPicksTheOpponent (int round, int player, int opponent) {
		Fresh();
		Host.Load(2);
		// Host.Load set up round 1; these fields are overwritten before the first frame, so the
		// screen reads them when it starts.
		TournamentControll tournament = TournamentControll.instances;
		tournament._playerTeam = player;
		tournament._qualifyQTeamName = new[] { 0, 1, 2, 3, 4, 5, 6, 7 };
		tournament._quaSfTeamName = new[] { 9, 8, 6, 7 };
		tournament._finalTeam = new[] { 9, 8 };
		tournament._myTeamqualify = round == 1;
		tournament._semifinalQualify = round == 2;
		tournament._finalQualify = round == 3;
		Host.Wait(0.5f);
		// Slots show _teamFlag[id]: QuarterFinal6 holds id 5, Netherlands; SemiFinal2 holds 8,
		// Colombia, from round 2 on; Final1 holds 9, Greece, only in round 3; the other slots keep
		// their placeholder.
		Assert.Equal("Netherlands flag", Texture("QuarterFinal6"));
		Assert.Equal(round >= 2 ? "Colombia flag" : "SemiFinal2", Texture("SemiFinal2"));
		Assert.Equal(round == 3 ? "Greece flag" : "Final1", Texture("Final1"));
		Tap("Next");
		// The opponent is the other team in the player's pair: 5 meets 4, 6 (third of the
		// semi-finalists) meets 7, and 9 meets 8; ToStates matches the round.
		Assert.Equal((opponent, round, "MainMenuScreen1"), (PlayerPrefs.GetInt("OppCountry"), PlayerPrefs.GetInt("ToStates"), Host.Screens()));
	}

	[Fact]
	public void QualifyBackReturnsToTheMenu () {
		Start(2);
		Tap("Back");
		Assert.Equal((0, "MainMenu"), (Application.loadedLevel, Host.Screens()));
	}

	[Fact]
	public void PauseScreenResumesAndFiresGameResumeAfterItsExit () {
		Start(1, ("Resume", 1));
		int resumed = 0;
		// GameResume must fire only after the pause screen's exit: not by 0.1 s, and once by 0.5
		// s.
		EventManaging.instance.GameResume.AddListener(() => resumed++);
		Engine.KeyUp(KeyCode.Escape);
		Host.Wait(0.1f);
		Assert.Equal(0, resumed);
		Host.Wait(0.4f);
		Assert.Equal((1, "TournamentPlayerScreen"), (resumed, Host.Screens()));
		foreach (var (item, screen) in new[] { ("Resume", "MainMenuScreen"), ("Resume1", "TournamentPlayerScreen") }) {
			Start(1);
			Tap(item);
			Assert.Equal(screen, Host.Screens());
		}
		Start(1, ("Resume", 2));
		// With Resume 2, MianMenu loads the menu level.
		Tap("MianMenu");
		Assert.Equal((0, "MainMenu"), (Application.loadedLevel, Host.Screens()));
	}

	[Fact]
	public void SelectionPopUpClosesAfterASecondOrOnBack () {
		Start(0);
		Tap("TournamentMode");
		// Back closes the pop-up at once; left alone, it is still up 0.8 s after the tap and gone
		// by 1.3 s.
		Tap("Back");
		Assert.Equal("MainMenu", Host.Screens());
		Tap("TournamentMode");
		Host.Wait(0.3f);
		Assert.Equal("MainMenu, SelectionPopUp", Host.Screens());
		Host.Wait(0.5f);
		Assert.Equal("MainMenu", Host.Screens());
	}

	[Fact]
	public void ResetClearsTheMatchCountAndATableScreenSettles () {
		Start(0, ("_playerMatchCount", 3));
		// Reset has already cleared the saved match count within the first half second.
		Assert.Equal(0, PlayerPrefs.GetInt("_playerMatchCount"));
		Tap("CountrySelectionButton");
		Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Settled, Object.FindObjectsOfType<TableHandler>().Single().meState);
	}

	[Fact]
	public void LifeBarWidthFollowsLife () {
		Start(1);
		// The bar is 250 px at the start and 100 px once life is 40.
		Assert.Equal(250, Find<GUITexture>("Life").pixelInset.width);
		Find<LifeBar>("LifeBar").life = 40;
		Host.Wait(0.1f);
		Assert.Equal(100, Find<GUITexture>("Life").pixelInset.width);
	}
}
