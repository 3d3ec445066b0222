// The start's part of Unity: the scenes of the game, built in code in place of scene files.
using UnityEngine;

public static class Scenes
{
	public const string MainScene = "GUI";

	// The callback objects the device sends its messages to, each named after its class.
	static readonly System.Type[] NativeCallbacks = {
		typeof(SOLVETRA_System), typeof(SOLVETRA_AD), typeof(SOLVETRA_Keyboard), typeof(SOLVETRA_AppAnnounce),
		typeof(SOLVETRA_Google), typeof(SOLVETRA_NativeView), typeof(AdMob), typeof(AdColony), typeof(TapJoy),
		typeof(IgawAdpopcorn),
	};

	public static void Register()
	{
		EngineHost.RegisterScene("Start", BuildStart);
		EngineHost.RegisterScene("GUI", () => new GameObject("GUI_Main").AddComponent<GUI_Main>());
		EngineHost.RegisterScene("Play", BuildPlay);
		EngineHost.RegisterScene("Empty", () => new GameObject("EmptyScne").AddComponent<EmptyScne>());
	}

	// The play scene; its prefabs are NotePrefabs/<name>.
	static void BuildPlay()
	{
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
		new GameObject("_ObroRelU_Application").AddComponent<_ObroRelU_Application>();

		foreach (System.Type type in NativeCallbacks)
		{
			new GameObject(type.Name).AddComponent(type);
		}
	}
}
