/*
 * Keeps a single PB_Splash component on its own GameObject, made by Init, and runs the timed
 * splash as a coroutine on it. The callbacks are held in static fields, so SetCallback must come
 * before BeginSplash for them to run, and BeginSplash needs Init first because it starts the
 * coroutine through _Self.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The splash shown before the main scene. BeginSplash shows it for SPLASH_TIME seconds, then
/// calls the finish callback; UnInit removes it.
/// </summary>
public class PB_Splash : MonoBehaviour {

	public delegate void SplashCallback();

	public static float SPLASH_TIME = 1.0f;

	static PB_Splash _Self = null;
	static SplashCallback _OnBegin = null;
	static SplashCallback _OnEnd = null;
	static SplashCallback _OnFinish = null;

	public static void Init()
	{
		if( _Self == null )
		{
			GameObject go = new GameObject( "PB_Splash" );
			_Self = go.AddComponent<PB_Splash>();
		}
	}

	public static void SetCallback( SplashCallback onBegin, SplashCallback onEnd, SplashCallback onFinish )
	{
		_OnBegin = onBegin;
		_OnEnd = onEnd;
		_OnFinish = onFinish;
	}

	public static void BeginSplash()
	{
		_Self.StartCoroutine( _Self.Splash() );
	}

	public static void UnInit()
	{
		if( _Self != null )
		{
			Destroy( _Self.gameObject );
			_Self = null;
		}
	}

	IEnumerator Splash()
	{
		PBX_LOG.LogDebug( "- Splash begin" );
		if( _OnBegin != null ) _OnBegin();
		// After the wait _OnEnd runs, then the end log, then _OnFinish; if UnInit destroys the
		// object during the wait, the coroutine stops and neither runs.
		yield return new WaitForSeconds( SPLASH_TIME );
		if( _OnEnd != null ) _OnEnd();
		PBX_LOG.LogDebug( "- Splash end" );
		if( _OnFinish != null ) _OnFinish();
	}
}
