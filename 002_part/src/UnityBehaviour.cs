using UnityEngine;
using System;

/// <summary>
/// Base behaviour of the framework. Unity's messages call the Do* methods; an exception thrown by
/// one of them goes to HandleException instead of stopping the frame.
/// </summary>
public class UnityBehaviour : MonoBehaviour {

	public static bool MonoBehaviourUpdateAllow = true;

	protected virtual void DoAwake() {}
	protected virtual void DoStart() {}
	protected virtual void DoUpdate() {}
	protected virtual void DoOnEnable() {}
	protected virtual void DoOnDisable() {}
	protected virtual void DoOnDestroy() {}

	void Awake()
	{
		try { DoAwake(); } catch( Exception e ) { HandleException( e ); }
	}

	void Start()
	{
		try { DoStart(); } catch( Exception e ) { HandleException( e ); }
	}

	void Update()
	{
		try
		{
			if( MonoBehaviourUpdateAllow )
			{
				DoUpdate();
			}
		}
		catch( Exception e ) { HandleException( e ); }
	}

	void OnEnable()
	{
		try { DoOnEnable(); } catch( Exception e ) { HandleException( e ); }
	}

	void OnDisable()
	{
		try { DoOnDisable(); } catch( Exception e ) { HandleException( e ); }
	}

	void OnDestroy()
	{
		try { DoOnDestroy(); } catch( Exception e ) { HandleException( e ); }
	}

	public static void HandleException( Exception e )
	{
		PBX_LOG.LogError( e.ToString() );
	}
}
