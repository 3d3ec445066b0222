/*
 * Boots the app and drives its main lifecycle. DoStart records the one instance in _Self and keeps
 * it across scene loads. DoRun is a coroutine that reads _Self. It optionally waits for the
 * splash, loads MAIN_SCENE_NAME, then loops once per frame until _AppExit is set, and finally
 * tears down through UnInitializeApp. Other code plugs in through static callback setters, and
 * Unity's quit, pause and focus messages are forwarded to those callbacks.
 */
using UnityEngine;
using System;
using System.Collections;
 
public class PB_Application : UnityBehaviour {

	public bool	LogToFile = false;
	public bool RunningLoop = false;
	public string	MAIN_SCENE_NAME = string.Empty;
	public bool   UseSplash   = true;
	public int FixedFPS = -1;

	static bool		_SplashFinished = false;
	private static PB_Application _Self = null;
	
	static bool		_AppExit = false;

	static bool		_isReady = false;
	public static bool IsReady { get{ return _isReady; } }


	/// <summary>
	/// Each callback is a single static slot with only a setter, so assigning again replaces the
	/// earlier handler, and a null slot means the matching event is ignored.
	/// </summary>
	static _CoRoutineCallbackFunc	_OnRun = null;
	static _CallbackFunc			_OnUninit = null;

	static _CallbackFunc			_OnAppQuit = null;
	static _CallbackFunc			_OnAppPause = null;
	static _CallbackFunc            _OnAppFocus = null;

	public delegate void _CoRoutineCallbackFunc();
	public delegate void	_CallbackFunc( params object [] args );

	public static _CoRoutineCallbackFunc OnRun { set { _OnRun = value; } }
	public static _CallbackFunc OnUninit { set { _OnUninit = value; } }

	public static _CallbackFunc OnAppQuit { set { _OnAppQuit = value; } }
	public static _CallbackFunc OnAppPause { set { _OnAppPause = value; } }
	public static _CallbackFunc OnAppFocus { set { _OnAppFocus = value; } }


	protected override void	DoStart()
	{
		_Self = this;
		UnityEngine.Object.DontDestroyOnLoad( this );
		_isReady = true;
	}
	
	protected override void	DoAwake()
	{
		PBX_LOG.LOG_TO_FILE = LogToFile;

		if( this.FixedFPS > 0 )
		{
			Application.targetFrameRate = this.FixedFPS;
		}
	}

	
	public static void	ForcedAppExit()
	{
		_AppExit = true;
	}


	public static IEnumerator DoRun()
	{
		// Without a scene name the coroutine sets _AppExit and yields once; the check below then
		// skips everything, so UnInitializeApp is not called on this path.
		if( string.IsNullOrEmpty( _Self.MAIN_SCENE_NAME ) )
		{
			PBX_LOG.LogError( "Need Main Scene!" );
			_AppExit = true;
			yield return null;
		}

		if( !_AppExit )
		{
			if( _Self.UseSplash == true )
			{
				_Self.SplashInit();
			
				while( _SplashFinished == false )
				{
					yield return null;
				}
			}

			UnityEngine.Application.LoadLevel( _Self.MAIN_SCENE_NAME );

			// Waits frame by frame until Unity reports the requested scene as loaded, so _OnRun
			// never runs before the main scene is in place.
			while( UnityEngine.Application.loadedLevelName != _Self.MAIN_SCENE_NAME )
			{
				yield return null;
			}

			if( _Self.RunningLoop )
			{
				while( !_AppExit )
				{
					if( _OnRun != null )
					{
						_OnRun();
					}
					yield return null;
				}
			}
			else
			{
				while( !_AppExit )
				{
					yield return null;
				}
			}

			UnInitializeApp();
		}
	}
	

	private void SplashInit()
	{
		PB_Splash.Init();
		PB_Splash.SetCallback( null, null, OnSplashFinishHandler );
		PB_Splash.BeginSplash();
	}
	
	public static void	UnInitializeApp()
	{
		PBX_LOG.LogDebug( "- Application Uninitialize" );
		if( _OnUninit != null )
		{
			_OnUninit( null );
		}
		_AppExit = true;
		
		PB_Initialize.Instance.UnInitialize();
	}
	

	void	OnApplicationQuit()
	{
		// A quit reached without _AppExit set counts as abnormal; when a quit handler is set, the
		// quit is cancelled and the handler receives -1 and decides what happens next.
		if( !_AppExit )
		{
			PBX_LOG.LogWarning( "Abnormal Application quit!" );
			if( _OnAppQuit != null )
			{
				Application.CancelQuit();
				_OnAppQuit( -1 );
			}
		}
	}

	void	OnApplicationPause( bool pause )
	{
		if( _OnAppPause != null )
		{
			_OnAppPause( pause );
		}
	}

	void OnApplicationFocus(bool focus)
	{
		if (_OnAppFocus != null)
		{
			_OnAppFocus(focus);
		}
	}

	private void OnSplashFinishHandler()
	{
		_SplashFinished = true;
		PB_Splash.UnInit();
	}

	private void OnLogCallbackHandler(string log, string stackTrace, LogType type)
	{
		PBX_LOG.LogDebug("OnLogCallbackHandler : {0},{1},{2}", log, stackTrace, type);
		if (type == LogType.Exception || type == LogType.Assert)
		{
			ForcedAppExit();
		}
	}
	
	public static bool IsLogToFile	{ get { return _Self.LogToFile; }  set{ _Self.LogToFile = value; } }
	public static bool UseNative	{ 
		get { 
			return Application.platform == RuntimePlatform.Android || 
				   Application.platform == RuntimePlatform.IPhonePlayer; 
		} 
	}

}
