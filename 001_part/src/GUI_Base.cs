using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Root of a scene's GUI: it switches between the child screens (GUIBehaviour) by GUIType, opens
/// popups, blocks input and shows the navigator line. Going to GamePlay loads the Play scene.
/// </summary>
public class GUI_Base : UnityBehaviour
{
	public Background		m_BackgroundScript;
	public AudioClip		m_mainBGM;
	public Navigator		m_navigator;
	public GameObject		m_BlockInput;
	public GameObject		m_Indicator;

	protected GlobalEnum.GUIType	mActivedGUI		= GlobalEnum.GUIType.None;
	GlobalEnum.GUIType				mNextGUI		= GlobalEnum.GUIType.None;
	Dictionary<GlobalEnum.GUIType, GUIBehaviour>	mGUIs	= new Dictionary<GlobalEnum.GUIType, GUIBehaviour>();

	/// <summary>
	/// Collects the child screens, initialises them and hides them all.
	/// </summary>
	protected virtual void Initialize()
	{
		mGUIs.Clear();
		GUIBehaviour[] guis = gameObject.GetComponentsInChildren<GUIBehaviour>( true );
		foreach( GUIBehaviour gui in guis )
		{
			GlobalEnum.GUIType type = (GlobalEnum.GUIType)gui.GetGUIType();
			if( mGUIs.ContainsKey( type ) )
				continue;

			gui.DoInit();
			gui.gameObject.SetActiveRecursively( false );
			mGUIs.Add( type, gui );
		}

		if( m_navigator != null )
			m_navigator.Hide( true );
		BlockInput( false );
	}

	/// <summary>
	/// The current screen is closed first, even when it is the one asked for, so that a screen can
	/// be reopened with new settings.
	/// </summary>
	public void ActiveGUI( GlobalEnum.GUIType type, bool showSplash )
	{
		mNextGUI = type;

		GUIBehaviour current = FindGUI( mActivedGUI );
		if( current != null )
			current.Deactivation( OnDeactiveComplete, (int)type, showSplash );
		else
			OnDeactiveComplete();
	}

	void OnDeactiveComplete()
	{
		GlobalEnum.GUIType type = mNextGUI;
		GlobalData.Instance.g_LastGUI = type;

		if( type == GlobalEnum.GUIType.GamePlay )
		{
			mActivedGUI = GlobalEnum.GUIType.None;
			_ObroRelU_Application.Instance.LoadScene( GlobalEnum.LoadScene.Play );
			return;
		}

		mActivedGUI = type;
		GUIBehaviour next = FindGUI( type );
		if( next == null )
		{
			Debug.LogWarning( "No screen for GUIType " + type );
			return;
		}
		next.Activation();
	}

	protected GUIBehaviour FindGUI( GlobalEnum.GUIType type )
	{
		GUIBehaviour gui = null;
		mGUIs.TryGetValue( type, out gui );
		return gui;
	}

	#region Popup
	public PopupBackground Popup( AlertData.AlertType alertType, PopupControl.delegatePopupNotify notifyHandler )
	{
		return Popup( PopupControl.Kind.Alert, Vector3.zero, notifyHandler, new AlertData( alertType ) );
	}

	public PopupBackground Popup( PopupControl.Kind kind, PopupControl.delegatePopupNotify notifyHandler )
	{
		return Popup( kind, Vector3.zero, notifyHandler, null );
	}

	public PopupBackground Popup( PopupControl.Kind kind, Vector3 position, PopupControl.delegatePopupNotify notifyHandler )
	{
		return Popup( kind, position, notifyHandler, null );
	}

	public PopupBackground Popup( PopupControl.Kind kind, Vector3 position, PopupControl.delegatePopupNotify notifyHandler,
								  AlertData alertData, params object[] param )
	{
		return CreatePopup( kind, position, notifyHandler, null, alertData, param );
	}

	public PopupBackground PopupWithData( PopupControl.Kind kind, PopupControl.delegatePopupNotifyWithData notifyHandler )
	{
		return CreatePopup( kind, Vector3.zero, null, notifyHandler, null, new object[0] );
	}

	/// <summary>
	/// The popup of a kind is the prefab "_Prefabs/_POPUP/Popup_&lt;Kind&gt;", a PopupBackground with its
	/// content; a kind without a prefab opens as a bare PopupBackground.
	/// </summary>
	PopupBackground CreatePopup( PopupControl.Kind kind, Vector3 position, PopupControl.delegatePopupNotify notifyHandler,
								 PopupControl.delegatePopupNotifyWithData notifyWithDataHandler, AlertData alertData, object[] param )
	{
		GameObject prefab = Resources.Load( "_Prefabs/_POPUP/Popup_" + kind ) as GameObject;
		GameObject popupObject = ( prefab != null ) ? (GameObject)Instantiate( prefab ) : new GameObject();
		popupObject.name = "Popup_" + kind;
		popupObject.transform.parent = transform;
		popupObject.transform.position = position;

		PopupBackground popup = popupObject.GetComponent<PopupBackground>();
		if( popup == null )
			popup = popupObject.AddComponent<PopupBackground>();
		popup.Init( kind, notifyHandler, notifyWithDataHandler, alertData );
		if( param != null && param.Length > 0 )
			popup.UpdateParam( param );
		return popup;
	}
	#endregion

	/// <summary>
	/// Shows or hides the full-screen blocker that eats the touches, with the waiting indicator when
	/// asked; the third flag marks a wait on the network and changes nothing here.
	/// </summary>
	public void BlockInput( bool bShow, bool withIndicator = false, bool withNetwork = false )
	{
		m_BlockInput.SetActiveRecursively( bShow );
		m_Indicator.SetActiveRecursively( bShow && withIndicator );
	}

	public void ShowNavigator( string text )
	{
		m_navigator.Show( text );
	}

	public static GameObject PrefabLoad( string path )
	{
		return Resources.Load( path ) as GameObject;
	}

	public static void LevelLoad( int level, SimpleSprite target )
	{
	}

	/// <summary>
	/// The screens lay themselves out for the orientation when they open; the background follows at
	/// once.
	/// </summary>
	protected void OnDisplayChanged( ScreenOrientation orientation )
	{
		m_BackgroundScript.OnDisplayChanged( orientation );
	}

	public virtual void baseMusicLoadingRandom()
	{
	}

	public virtual void baseMusicLoadingNext()
	{
	}
}
