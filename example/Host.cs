// The example's host: plays the Unity engine's part on the stand-in. It builds each level's objects as
// the engine's scenes would hold them (art is blank placeholder textures named for what they show),
// feeds taps, keys and time, and prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;

public static class Host {
	/// <summary>
	/// One frame lasts 0.05 s, so Wait(0.5f) runs ten frames.
	/// </summary>
	public const float kFrame = 0.05f;
	/// <summary>
	/// A team id is an index into this array, and Flags builds the flags in the same order, so id 5
	/// is Netherlands; each run of four ids forms a group, so in the tests ids 0 to 3 are group A
	/// and 13 is group D.
	/// </summary>
	public static readonly string[] Countries = ("Brazil,Croatia,Mexico,Cameroon,Spain,Netherlands,Chile,Australia,Colombia,Greece,Ivory Coast,Japan,"
		+ "Uruguay,Costa Rica,England,Italy,Switzerland,Ecuador,France,Honduras,Argentina,Bosnia,Iran,Nigeria,Germany,Portugal,Ghana,USA,Belgium,Algeria,Russia,Korea").Split(',');

	/// <summary>
	/// The three builders are registered again on every call, so Load can be called many times;
	/// LoadLevel first destroys every root object of the previous level.
	/// </summary>
	public static void Load (int level) {
		Engine._levels[0] = MainMenu;
		Engine._levels[1] = Game;
		Engine._levels[2] = Tournament;
		Engine.LoadLevel(level);
	}
	public static void Wait (float seconds) {
		// Starting half a frame in makes the step count round seconds / kFrame, so float drift
		// adds no extra frame: 0.5 s gives t = 0.025 … 0.475, ten steps; 0.1 s gives two; zero or
		// less gives none.
		for (float t = kFrame / 2; t < seconds; t += kFrame)
			Engine.Step(kFrame);
	}
	/// <summary>The player taps the item called name: OnMouseDown, then OnMouseUp.</summary>
	public static void Tap (string name) {
		// Find sees only active objects, so it skips the inactive screen prefabs and finds the
		// shown copy of the same name; if several active objects match, the earliest created wins.
		GameObject item = GameObject.Find(name);
		if (item == null) {
			Console.WriteLine("nothing called " + name + " is up");
			return;
		}
		// Both messages go to every script on the item, and no frame runs between them.
		item.SendMessage("OnMouseDown");
		item.SendMessage("OnMouseUp");
	}
	/// <summary>The names of the screens that are up.</summary>
	public static string Screens () {
		// Inactive prefabs are left out, so only the screens that are shown are named, in creation
		// order, as in "MainMenu, SelectionPopUp".
		return string.Join(", ", UnityEngine.Object.FindObjectsOfType<GUIItemsManager>().Select(s => s.name));
	}
	public static void Show () {
		Console.WriteLine("screens up: " + Screens());
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>())
			Console.WriteLine("  " + text.name + ": \"" + text.text + "\"");
		foreach (GUITexture image in UnityEngine.Object.FindObjectsOfType<GUITexture>())
			Console.WriteLine($"  {image.name}: [{image.texture?.name}] {image.pixelInset.width}px, scale {image.transform.localScale.x:0.000} x {image.transform.localScale.y:0.000}");
	}

	static void MainMenu () {
		new GameObject("Main Camera").AddComponent<AudioSource>();
		new GameObject("Reset").AddComponent<Reset>();
		// The object is made inactive before ScreenManager is added, so that component gets no
		// Awake or Start, and shows nothing, while the object stays inactive.
		GameObject popUp = new GameObject("SelectionPopUpManager");
		popUp.SetActive(false);
		popUp.AddComponent<ScreenManager>();
		Button(Screen<SelectionPopUp>(popUp, "SelectionPopUp").gameObject, "Back");

		// MainMenu is this manager's first child, so it is the screen that ScreenManager.Start
		// shows.
		GameObject screens = ScreenManager();
		MainMenuEvent menu = Screen<MainMenuEvent>(screens, "MainMenu");
		GameObject m = menu.gameObject;
		// Instantiate rewrites these references to point at the shown copy's items;
		// _subScreenManager lies outside that tree and keeps pointing at the one pop-up object.
		menu._removeAdd = Button(m, "Removeadd");
		menu._audioButton = Button(m, "Sound");
		foreach (string item in new[] { "Achivement", "GameCenter", "CountrySelectionButton", "TournamentMode", "TimeAttacked", "TimeAttackedCashPlayed", "RIGHTBUTTON1111111", "LEFTBUUTON22222222" })
			Button(m, item);
		menu._currentCountry = Child(m, "CountryName").AddComponent<GUIText>();
		menu._group = Child(m, "GroupName").AddComponent<GUIText>();
		menu._nation = Image(m, "Nation").transform;
		menu._intialPoint = new Vector2(1, 1);
		menu._endingPoint = new Vector2(1.2f, 1.2f);
		menu._TotalCountry = Countries;
		menu._audioImage = new[] { Art("SoundOn"), Art("SoundOn pressed"), Art("SoundOff"), Art("SoundOff pressed") };
		menu._subScreenManager = popUp;
		// Slot 0 stays null; for i from 1 to 8, 'A' + i - 1 gives the names GroupAScreen to
		// GroupHScreen, and each name also becomes a prefab of the same manager.
		menu._loadScreen = new string[9];
		for (int i = 1; i <= 8; i++)
			Screen<TableHandler>(screens, menu._loadScreen[i] = "Group" + (char)('A' + i - 1) + "Screen");
		Screen<TableHandler>(screens, "countrySelection");
		Screen<TableHandler>(screens, "LoadingScreen1");
	}

	static void Game () {
		new GameObject("GameManaging").AddComponent<GameManaging>();
		new GameObject("FlickHandler").AddComponent<FlickHandlerScript>();
		new GameObject("EventManaging").AddComponent<EventManaging>().GameResume.AddListener(() => Debug.Log("gameplay: resumed"));
		Flags();
		GameObject screens = ScreenManager();
		// PauseScreen is added first, so it is the screen this level's manager shows when it
		// starts.
		GameObject pause = Screen<ResumeEvent>(screens, "PauseScreen").gameObject;
		foreach (string item in new[] { "MianMenu", "Resume", "Resume1" })
			Button(pause, item);
		Screen<TableHandler>(screens, "MainMenuScreen");
		Screen<TableHandler>(screens, "TournamentPlayerScreen");
		// Unlike the menu's pop-up, this one stays active, so its ScreenManager starts in the
		// first frame and shows PlayerChance at once.
		GameObject chance = new GameObject("PlayerChancePopUp");
		chance.AddComponent<ScreenManager>();
		Screen<PlayerChanceEvent>(chance, "PlayerChance");
		// With a null parent, Life is a root object that belongs to no screen.
		new GameObject("LifeBar").AddComponent<LifeBar>().lifeBar = Image(null, "Life");
	}

	static void Tournament () {
		TournamentControll tournament = Flags();
		tournament._playerTeam = PlayerPrefs.GetInt("SelectedCountry");
		// Quarter-final ids start at the saved country and step by 4, wrapping at 32: country 13
		// gives 13, 17, 21, 25, 29, 1, 5, 9, one id from each block of four; with no saved country
		// they are 0, 4, …, 28.
		for (int i = 0; i < 8; i++)
			tournament._qualifyQTeamName[i] = (tournament._playerTeam + 4 * i) % 32;
		// This puts the player in the quarter-finals, which SetGameStatus reports as round 1.
		tournament._myTeamqualify = true;
		GameObject screens = ScreenManager();
		QualifyTeamEvent qualify = Screen<QualifyTeamEvent>(screens, "QualifyScreen");
		GameObject q = qualify.gameObject;
		// Each slot gets its own image, and its texture is a placeholder named after the slot
		// until a script puts a flag there.
		qualify._qTeam = Enumerable.Range(1, 8).Select(i => Image(q, "QuarterFinal" + i).guiTexture).ToArray();
		qualify._sTeam = Enumerable.Range(1, 4).Select(i => Image(q, "SemiFinal" + i).guiTexture).ToArray();
		qualify._fiTeam = Enumerable.Range(1, 2).Select(i => Image(q, "Final" + i).guiTexture).ToArray();
		qualify._finalWinTeamImage = Image(q, "Winner").guiTexture;
		Button(q, "Back");
		Button(q, "Next");
		Screen<TableHandler>(screens, "MainMenuScreen1");
	}

	static TournamentControll Flags () {
		TournamentControll tournament = new GameObject("TournamentControll").AddComponent<TournamentControll>();
		// _teamFlag[id] is named Countries[id] plus " flag".
		tournament._teamFlag = Countries.Select(c => Art(c + " flag")).ToArray();
		return tournament;
	}
	static GameObject ScreenManager () {
		GameObject screens = new GameObject("GameScreenManager");
		screens.AddComponent<ScreenManager>();
		return screens;
	}
	/// <summary>A screen prefab: an inactive child of its ScreenManager.</summary>
	static T Screen<T> (GameObject manager, string name) where T : GUIItemsManager, new() {
		GameObject screen = Child(manager, name);
		// The child is deactivated before T is added, so the prefab's script is never awakened;
		// only the copies made by ScreenManager.Show run.
		screen.SetActive(false);
		return screen.AddComponent<T>();
	}
	static GUIItemButton Button (GameObject screen, string name) {
		GUIItemButton button = Image(screen, name).AddComponent<GUIItemButton>();
		// The normal state is the texture that Image has just given the button, named after it;
		// the pressed state is a new texture named with " pressed".
		button._texNormalState = (Texture2D)button.guiTexture.texture;
		button._texSelectedState = Art(name + " pressed");
		return button;
	}
	static GameObject Image (GameObject parent, string name) {
		GameObject image = Child(parent, name);
		image.AddComponent<GUITexture>().texture = Art(name);
		return image;
	}
	static GameObject Child (GameObject parent, string name) {
		GameObject child = new GameObject(name);
		// A null parent makes a root object, which the next LoadLevel destroys along with its
		// children.
		child.transform.parent = parent == null ? null : parent.transform;
		return child;
	}
	static Texture2D Art (string name) {
		// Only the name matters: Show and the tests read it to tell which art is up.
		return new Texture2D(64, 64) { name = name };
	}
}
