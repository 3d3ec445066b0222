// The start's part of Unity: the scenes of the game, built in code in place of scene files.
using UnityEngine;

public static class Scenes
{
	public const string MainScene = "GUI";

	// The callback objects the device sends its messages to, each named after its class.
	static readonly System.Type[] NativeCallbacks = {
		typeof(SOLVETRA_System), typeof(SOLVETRA_AD), typeof(SOLVETRA_Keyboard), typeof(SOLVETRA_AppAnnounce),
		typeof(SOLVETRA_Google), typeof(SOLVETRA_NativeView), typeof(AdMob), typeof(AdColony), typeof(TapJoy),
		typeof(IgawAdpopcorn), typeof(SOLVETRA_Facebook), typeof(SOLVETRA_Twitter), typeof(SOLVETRA_IAP),
	};

	public static void Register()
	{
		EngineHost.RegisterScene("Start", BuildStart);
		EngineHost.RegisterScene("GUI", BuildGUI);
		EngineHost.RegisterScene("Play", BuildPlay);
		EngineHost.RegisterScene("Empty", () => new GameObject("EmptyScne").AddComponent<EmptyScne>());
		// The test scenes, each started on its own (the host's first-scene argument).
		EngineHost.RegisterScene("GameTestScene", BuildGameTestScene);
		EngineHost.RegisterScene("FlashTestScene", BuildFlashTestScene);
		EngineHost.RegisterScene("CameraTestScene", () => new GameObject("CameraTestScene").AddComponent<CameraTestScene>());
		EngineHost.RegisterScene("CameraTestScene1", () => new GameObject("CameraTestScene1").AddComponent<CameraTestScene1>().clip = (AudioClip)Resources.Load("_Audio/GamePlay_Key"));
	}

	// The Home screen's menu buttons.
	static readonly GlobalEnum.HomeSub[] HomeMenus = {
		GlobalEnum.HomeSub.Start, GlobalEnum.HomeSub.MyAlbum, GlobalEnum.HomeSub.Store, GlobalEnum.HomeSub.MyInfo,
		GlobalEnum.HomeSub.Option, GlobalEnum.HomeSub.Promotion, GlobalEnum.HomeSub.Notice, GlobalEnum.HomeSub.UpdateIssue,
		GlobalEnum.HomeSub.privacy,
	};

	// The lobby: GUI_Main and its screens (Title, Home, the contents frame); the rest of their
	// fields are wired blank, and the contents come from Resources/Contents/<name>.
	static void BuildGUI()
	{
		GUI_Main main = new GameObject("GUI_Main").AddComponent<GUI_Main>();
		Child<GUI_Title>(main.transform, "Title");

		GUI_Home home = Child<GUI_Home>(main.transform, "Home");
		foreach (GlobalEnum.HomeSub menu in HomeMenus)
		{
			Child<UIButton>(home.transform, menu.ToString()).gameObject.AddComponent<HomeButton>().m_Menu = menu;
		}
		// Shown by the game only when needed: the ad toggles, and the mission popup (outside Home,
		// which activates all its children).
		home.adpopcorn = Child<UIStateToggleBtn>(home.transform, "adpopcorn");
		home.adpopcorn.Hide(true);
		home.adMop = Child<UIStateToggleBtn>(home.transform, "adMop");
		home.adMop.Hide(true);
		home.m_RefreshMission = Child<Popup_Alert_Mission>(main.transform, "RefreshMission");
		home.m_RefreshMission.gameObject.active = false;

		GUI_MainContents contents = Child<GUI_MainContents>(main.transform, "MainContents");
		ContentsControl control = contents.m_ContentsControl = Child<ContentsControl>(contents.transform, "ContentsControl");
		control.m_MainMenu = Child<GUI_MainMenu>(control.transform, "MainMenu");
		control.m_SubMenu = Child<GUI_SubMenu>(control.transform, "SubMenu");
		// The back button's click effect is on its button.
		BackButtonControl back = control.m_SubMenu.m_BackButton = Child<BackButtonControl>(control.m_SubMenu.transform, "BackButton");
		back.m_BackButton = Child<UIButton>(back.transform, "Back");
		back.m_BackButton.gameObject.AddComponent<EZButtonEffect>();
	}

	static T Child<T>(Transform parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	// The play scene, with its camera; its prefabs are NotePrefabs/<name>.
	static void BuildPlay()
	{
		new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
		GUI_GamePlay play = new GameObject("GUI_GamePlay").AddComponent<GUI_GamePlay>();
		play.m_gamePlayManager = new GameObject("GamePlayManager").AddComponent<GamePlayManager>();
		play.m_gamePlayManager.transform.parent = play.transform;
		play.m_resultPrefab = "GameResultContents";
		play.m_alertPrefabName = "GUI_Alert";
		play.m_strAddAlbumPrefabName = "GUI_AddAlbum";
		play.m_strOptimizePresetPrefabName = "GUI_OptimizePresetPopup";
		play.m_InduceFormalPrefabName = "GUI_InduceFormalPopup";
		PlayField(play.m_gamePlayManager);
	}

	// What the play field's scene and prefabs give the manager beyond blank objects: the perfect
	// text's legacy animation, and the chip flash's "Play" transition.
	static void PlayField(GamePlayManager manager)
	{
		manager.m_PerfectUI = Child<PerfectUI>(manager.transform, "m_PerfectUI");
		manager.m_PerfectUI.m_perfectText = Child<PackedSprite>(manager.m_PerfectUI.transform, "m_perfectText");
		manager.m_PerfectUI.m_perfectText.gameObject.AddComponent<Animation>();
		EZAnimate flash = ((GameObject)Resources.Load("NotePrefabs/ChipExplosion_FLASH")).GetComponent<EZAnimate>();
		if (flash.GetTransition(0) == null) flash.AddTransition(new EZTransition("Play"));
	}

	// A play field of its own for a test scene, on five keys.
	static GamePlayManager TestManager()
	{
		GamePlayManager manager = new GameObject("GamePlayManager").AddComponent<GamePlayManager>();
		manager.m_keyCount = GlobalEnum.KEYSELECT.Key_5;
		PlayField(manager);
		return manager;
	}

	// Plays the stand-in chart of "Morning Line" (as the download server has it) with one clip.
	static void BuildGameTestScene()
	{
		GameTestScene test = new GameObject("GameTestScene").AddComponent<GameTestScene>();
		test.m_manager = TestManager();
		test.m_strFilePath = System.IO.Path.Combine(System.AppContext.BaseDirectory, "ServerData", "files", "music", "M101") + System.IO.Path.DirectorySeparatorChar;
		test.m_strFileName = "chart.txt";
		AudioClip clip = new AudioClip();
		clip.name = "music";
		test.m_MP3Data = new System.Collections.Generic.List<AudioClip> { clip };
	}

	// Starts the manager with the test chips: Explosion as the active chip, BigPattern as the pattern,
	// and a passive index past the end (no chip).
	static void BuildFlashTestScene()
	{
		FlashTestScene test = new GameObject("FlashTestScene").AddComponent<FlashTestScene>();
		test.m_manager = TestManager();
		test.m_nPassiveChipDataIdx = 2;
		test.m_nPatternChipDataIdx = 1;
		TestChipData data = new GameObject("TestChipData").AddComponent<TestChipData>();
		data.m_chipData = new ChipInfo[] { new ChipInfo(), new ChipInfo() };
		data.m_chipData[0].eID = GlobalEnum.CHIP.Explosion;
		// Explosion: 2 measures covered, 2 uses, EXCELLENT forced, 1 s cooldown.
		data.m_chipData[0].nProperty.AddRange(new int[] { 2, 2, (int)eCHECKRESULT.CHECK_EXCELLENT, 1 });
		data.m_chipData[1].eID = GlobalEnum.CHIP.BigPattern;
	}

	static void BuildStart()
	{
		GameObject app = new GameObject("PB_Application");
		PB_Application application = app.AddComponent<PB_Application>();
		application.MAIN_SCENE_NAME = MainScene;
		application.RunningLoop = true;
		_ObroRelU_Application obrorelu = new GameObject("_ObroRelU_Application").AddComponent<_ObroRelU_Application>();
		// The store build: STORE_BUILD names an ApplicationIdentifier (the inspector's GooglePlay otherwise).
		string store = System.Environment.GetEnvironmentVariable("STORE_BUILD");
		if (!string.IsNullOrEmpty(store)) obrorelu.identifier = (ApplicationIdentifier)System.Enum.Parse(typeof(ApplicationIdentifier), store);

		foreach (System.Type type in NativeCallbacks)
		{
			new GameObject(type.Name).AddComponent(type);
		}
	}
}
