using UnityEngine;
using System.Collections;

/// <summary>
/// The application object of the boot scene. It sets PB_Application's hooks, starts its run once it
/// is ready, holds the store build, and switches scenes.
/// </summary>
public class _ObroRelU_Application : UnityBehaviour {

	public ApplicationIdentifier identifier = ApplicationIdentifier.GooglePlay;
	public bool m_TestBed = false;

	// The 640x960 base layout.
	public Vector2 BaseSize = new Vector2( 640, 960 );

	static _ObroRelU_Application _Instance = null;
	public static _ObroRelU_Application Instance { get { return _Instance; } }

	public ApplicationIdentifier GetAppIdentifier()
	{
		return identifier;
	}

	protected override void DoAwake()
	{
		_Instance = this;
		DontDestroyOnLoad( this );

		PB_Application.OnAppQuit = OnAppQuitHandler;
	}

	protected override void DoStart()
	{
		StartCoroutine( Run() );
	}

	// The network is pumped once a frame: connect results, replies and disconnects arrive here.
	protected override void DoUpdate()
	{
		Network.Instance.UpdateNetwork();
	}

	IEnumerator Run()
	{
		while( !PB_Application.IsReady )
		{
			yield return null;
		}

		SOLVETRA_System_Helper.Instance.AppIdentifier( identifier.ToString() );

		yield return StartCoroutine( PB_Application.DoRun() );

		// The run has ended through ForcedAppExit or UnInitializeApp: now the quit goes through.
		Application.Quit();
	}

	public void LoadScene( GlobalEnum.LoadScene scene )
	{
		StartCoroutine( LoadSceneRoutine( scene.ToString() ) );
	}

	IEnumerator LoadSceneRoutine( string sceneName )
	{
		Application.LoadLevel( sceneName );
		while( Application.loadedLevelName != sceneName )
		{
			yield return null;
		}
		SOLVETRA_NativeViewHelper.Instance.HideLoadingView();
	}

	/// <summary>
	/// The ad banner goes in the margin that the screen leaves around the base layout: left and
	/// right on a wider screen, above and below on a taller one, none when the margin is under
	/// minMargin pixels.
	/// </summary>
	public void UpdateScreenMarginBlock( int minMargin )
	{
		float shortSide = Mathf.Min( Screen.width, Screen.height );
		float longSide = Mathf.Max( Screen.width, Screen.height );
		float baseLong = shortSide * BaseSize.y / BaseSize.x;

		string blocks = "Non";
		if( baseLong - longSide > minMargin )
		{
			blocks = "LeftRight";
		}
		else if( longSide - baseLong > minMargin )
		{
			blocks = "UpsideDown";
		}
		SOLVETRA_AdMob_Helper.Instance.screenMarginBlocks = blocks;
	}

	// A quit from the game (exit popup, store update) ends the run; Run then quits for real.
	void OnAppQuitHandler( params object[] args )
	{
		PB_Application.ForcedAppExit();
	}
}
