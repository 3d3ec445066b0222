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
