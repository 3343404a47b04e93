using UnityEngine;

/// <summary>
/// What the game's scene files hold: one builder a scene makes its objects, named as the scripts'
/// fields and the names they look up, and wires the scripts' fields. Every button, panel, popup and
/// other tappable object has a SpriteRenderer and a BoxCollider2D. Art is a named blank sprite.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The keys are the names scenes are started and loaded by, as in Play.Start("Menu") and the
	/// "scene Game" lines the tests look for.
	/// </summary>
	public static void Register()
	{
		Host.scenes["Menu"] = MenuScene;
		Host.scenes["Settings"] = SettingsScene;
		Host.scenes["Game"] = GameScene;
		Host.scenes["Levels"] = LevelsScene;
		Host.scenes["Finish"] = FinishScene;
		Host.scenes["TutorialOld"] = TutorialOldScene;
	}

	static void MenuScene()
	{
		Menu menu = Root<Menu>("Menu");
		menu.Title = Sprite("Title", null, 0, 3);
		menu.Logo = Sprite("Logo", null, 0, 2);
		Button<MButton>("PlayBtn", null, 0, 0);
		Button<MButton>("SettingsBtn", null, 0, -1);
		Sounds(null, "DownSnd", "UpSnd");
	}

	static void SettingsScene()
	{
		Settings settings = Root<Settings>("Settings");
		settings.Title = Label("Title", null, 0, 4).gameObject;
		settings.MainLabel = Text("MainLabel", null, 0, 3.5f);
		settings.soundLabel = Text("soundLabel", null, 0, 3);
		Button<MButton>("SoundBtn", null, -3, 2);
		Slider("SoundSlider", null, 1, 2);
		Button<MButton>("MusicBtn", null, -3, 1);
		Slider("MusicSlider", null, 1, 1);
		settings.difficultyLabel = Text("difficultyLabel", null, 0, 0);
		settings.DifficultButtons = Make("DifficultButtons", null, 0, -1);
		settings.EasyBtn = Button<MButton>("EasyBtn", settings.DifficultButtons, -3, 0);
		settings.EasyBtnLabel = Text("EasyBtnLabel", settings.EasyBtn.gameObject, 0, 0);
		settings.easyCharacter = Text("easyCharacter", settings.EasyBtn.gameObject, 0, -1);
		settings.NormalBtn = Button<MButton>("NormalBtn", settings.DifficultButtons, 0, 0);
		settings.NormalBtnLabel = Text("NormalBtnLabel", settings.NormalBtn.gameObject, 0, 0);
		settings.middleCharacter = Text("middleCharacter", settings.NormalBtn.gameObject, 0, -1);
		settings.HardBtn = Button<MButton>("HardBtn", settings.DifficultButtons, 3, 0);
		settings.HardBtnLabel = Text("HardBtnLabel", settings.HardBtn.gameObject, 0, 0);
		settings.hardCharacter = Text("hardCharacter", settings.HardBtn.gameObject, 0, -1);
		Button<MButton>("BackBtn", null, 0, -4);
		Sounds(null, "DownSnd", "UpSnd");
	}

	static void GameScene()
	{
		Game game = Root<Game>("Game");
		GameObject main = Make("MainScreen", null, 0, 0);
		game.MainScreen = main;
		// The four arrays share one index: panel i, its base, its filler and its spawn area all
		// belong to row i, and panel i gets ID i.
		game.Panels = new Panel[8];
		game.Bases = new GameObject[8];
		game.Fillers = new Transform[8];
		game.SpawnAreas = new BoxCollider2D[8];
		for (int i = 0; i < 8; i++)
		{
			// Rows go down one unit each, from y 3.5 for row 0 to y -3.5 for row 7.
			GameObject panel = Button<MButton>("Panel" + i, main, -3, 3.5f - i).gameObject;
			Sprite("Icon", panel, 0, 0);
			game.Panels[i] = panel.AddComponent<Panel>();
			game.Panels[i].ID = i;
			game.Bases[i] = Sprite("Base" + i, main, 0, 0);
			// Bases start hidden; tapping a panel shows its own.
			game.Bases[i].SetActive(false);
			game.Fillers[i] = Sprite("Filler" + i, main, -2, 3.5f - i).transform;
			game.SpawnAreas[i] = Make("SpawnArea" + i, main, 2, 3.5f - i).AddComponent<BoxCollider2D>();
		}
		game.DaysLabel = Label("DaysLabel", main, -4, 4.5f);
		game.healthFiller = Sprite("CureBar", main, 0, 4.5f);
		// A zero x scale draws the cure bar empty at the start.
		game.healthFiller.transform.localScale = new Vector3(0, 1, 1);
		game.TickerLabel = Label("TickerLabel", main, 0, 5);
		// Two labels share the name DNALabel, one on the main screen and one in the virus menu;
		// both go into DNALabels, so each shows the same count.
		MLabel dna = Label("DNALabel", main, 4, -4.5f);
		game.VirusBtn = Button<MButton>("VirusBtn", main, 0, -4.5f);
		game.PauseBtn = Button<MButton>("PauseBtn", main, 4, 4.5f);
		game.HelpBtn = Button<MButton>("HelpBtn", main, 4, 3.5f);

		game.VirusMenu = Make("VirusMenu", null, 0, 0);
		game.SystemMenu = Make("SystemMenu", game.VirusMenu, 0, 0);
		game.SymptomsMenu = Make("SymptomsMenu", game.VirusMenu, 0, 0);
		game.VirusSystemBtn = new MButton[12];
		for (int i = 0; i < 12; i++)
			game.VirusSystemBtn[i] = Button<MButton>("VirusSystemBtn" + i, i < 8 ? game.SystemMenu : game.SymptomsMenu, -3 + i % 4 * 1.5f, 2 - i % 8 / 4);
		game.SystemBtn = Button<MButton>("SystemBtn", game.VirusMenu, -2, 4);
		game.SymptomsBtn = Button<MButton>("SymptomsBtn", game.VirusMenu, 2, 4);
		game.UpgradeType = Label("UpgradeType", game.VirusMenu, 3, 2);
		game.Description = Label("Description", game.VirusMenu, 3, 1);
		game.LabelCost = Label("LabelCost", game.VirusMenu, 3, -2);
		game.DNALabels = new MLabel[] { dna, Label("DNALabel", game.VirusMenu, 4, -4.5f) };
		game.Evolve = Button<MButton>("Evolve", game.VirusMenu, 3, -3);
		game.VirusBackBtn = Button<MButton>("VirusBackBtn", game.VirusMenu, -4, -4.5f);
		// The virus menu starts hidden, and the main screen shows until the virus button is
		// tapped.
		game.VirusMenu.SetActive(false);

		game.Pause = Popup("Pause");
		game.PlayBtn = Button<MButton>("PlayBtn", game.Pause, 0, 1);
		game.MenuBtn = Button<MButton>("MenuBtn", game.Pause, 0, -1);
		game.Pause.SetActive(false);
		game.HelpPopup = Popup("HelpPopup");
		game.closeHelp = Button<MButton>("closeHelp", game.HelpPopup, 3, 3);
		game.HelpPopup.SetActive(false);
		game.NewsPopup = Popup("NewsPopup");
		game.NewsHeader = Label("NewsHeader", game.NewsPopup, 0, 3);
		game.NewsIcon = Sprite("NewsIcon", game.NewsPopup, -3, 2).GetComponent<SpriteRenderer>();
		game.LabelNews = Label("LabelNews", game.NewsPopup, 0, 1);
		game.CloseNews = Button<MButton>("CloseNews", game.NewsPopup, 3, -3);
		game.NewsPopup.SetActive(false);

		// The tutorial points at the game's own buttons and cure bar, so it is built after them.
		Tutorial tutorial = Make("Tutorial", null, 0, 0).AddComponent<Tutorial>();
		tutorial.finger = Sprite("fing", tutorial.gameObject, 0, 0);
		tutorial.finger.SetActive(false);
		tutorial.CureBare = game.healthFiller;
		tutorial.diseaseBtn = game.VirusBtn;
		tutorial.disease_exitBtn = game.VirusBackBtn;
		tutorial.evolveBtn = game.Evolve;
		tutorial.abilitiesBtn = game.SystemBtn;
		tutorial.mutationsBtn = game.SymptomsBtn;
		game.tutorial = tutorial;

		// One bonus popup is built here as the model; the ones that appear in play are named
		// BonusPopup(Clone).
		game.BonusPopup = Button<BonusPopup>("BonusPopup", null, 0, 0).gameObject;
		Host.Prefab(game.BonusPopup);
		game.newsIcons = new Sprite[] { new Sprite("tip"), new Sprite("news"), new Sprite("cure") };
		game.panelActive = new Sprite("panelActive");
		game.panelInActive = new Sprite("panelInActive");
		game.ActiveTab = new Sprite("ActiveTab");
		game.InActiveTab = new Sprite("InActiveTab");
		game.ActiveTabVirus = new Sprite("ActiveTabVirus");
		game.InActiveTabVirus = new Sprite("InActiveTabVirus");
		Sounds(null, "DownSnd", "CellBorn");
		for (int i = 1; i <= 15; i++) Sounds(null, "grunt" + i);
	}

	static void LevelsScene()
	{
		GameObject scroller = Popup("DragScroller");
		DragScroller levels = scroller.AddComponent<DragScroller>();
		levels.items = new Sprite[] { new Sprite("level1"), new Sprite("level2"), new Sprite("level3"), new Sprite("level4") };
		levels.leftarrow = Button<MButton>("LeftArrow", null, 0, 0).gameObject;
		levels.rightarrow = Button<MButton>("RightArrow", null, 0, 0).gameObject;
		levels.sprite = Sprite("Item", null, 0, 0);
		MSprite item = levels.sprite.AddComponent<MSprite>();
		item.width = 1;
		item.height = 1;
		// Item is the model the carousel copies; the tests find one Item(Clone) for each of the
		// four level pictures.
		Host.Prefab(levels.sprite);
	}

	static void FinishScene()
	{
		GameObject popup = Popup("Finish");
		MFinish finish = popup.AddComponent<MFinish>();
		finish.resumeBtn = Button<MButton>("resumeBtn", popup, 0, -1);
		Sounds(popup, "DownSnd", "UpSnd");
	}

	static void TutorialOldScene()
	{
		GameObject board = Popup("TutorialOld");
		TutorialOld tutorial = board.AddComponent<TutorialOld>();
		tutorial.TutorialObjects = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			// Three rows of four, at x -3, -1, 1 and 3 and y 2, 1 and 0; TutorialObject5 sits at x
			// -1, y 1.
			tutorial.TutorialObjects[i] = Sprite("TutorialObject" + i, null, -3 + i % 4 * 2, 2 - i / 4);
			tutorial.TutorialObjects[i].SetActive(false);
		}
		tutorial.MenuBtn = Button<MButton>("MenuBtn", null, -2, -4).gameObject;
		tutorial.PlayBtn = Button<MButton>("PlayBtn", null, 2, -4).gameObject;
		tutorial.textBox = Label("textBox", null, 0, 4);
	}

	static GameObject Make(string name, GameObject parent, float x, float y)
	{
		// The parent is set before the position, so x and y are offsets from the parent. The
		// parent setter keeps the world position, so in the other order the offsets would be taken
		// as world positions.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	// The scene's own object: its script, and the overlay that Fade darkens, clear at first.
	static T Root<T>(string name) where T : Component
	{
		GameObject go = Make(name, null, 0, 0);
		go.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
		go.AddComponent<Fade>();
		return go.AddComponent<T>();
	}

	static GameObject Sprite(string name, GameObject parent, float x, float y)
	{
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		return go;
	}

	// A panel over the scene that takes the taps on it.
	static GameObject Popup(string name)
	{
		GameObject go = Sprite(name, null, 0, 0);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static T Button<T>(string name, GameObject parent, float x, float y) where T : MButton
	{
		GameObject go = Sprite(name, parent, x, y);
		go.AddComponent<BoxCollider2D>();
		T button = go.AddComponent<T>();
		button.width = 1;
		button.height = 0.5f;
		return button;
	}

	static void Slider(string name, GameObject parent, float x, float y)
	{
		GameObject go = Sprite(name, parent, x, y);
		go.AddComponent<BoxCollider2D>().size = new Vector2(3, 0.3f);
		MSlider slider = go.AddComponent<MSlider>();
		slider.width = 3;
		slider.height = 0.3f;
	}

	static TextMesh Text(string name, GameObject parent, float x, float y)
	{
		return Make(name, parent, x, y).AddComponent<TextMesh>();
	}

	static MLabel Label(string name, GameObject parent, float x, float y)
	{
		return Text(name, parent, x, y).gameObject.AddComponent<MLabel>();
	}

	static void Sounds(GameObject parent, params string[] names)
	{
		// Each name gets its own object with an AudioSource and an MSound; a null parent leaves
		// them at the scene's root.
		foreach (string name in names)
		{
			GameObject go = Make(name, parent, 0, 0);
			go.AddComponent<AudioSource>();
			go.AddComponent<MSound>();
		}
	}
}
