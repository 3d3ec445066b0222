/*
 * Drives the main screen: on awake it loads the main-contents materials, halves sprite textures on
 * non-HD displays and hooks display changes, and on start it picks the first screen from the last
 * one shown, installs the device-key and app-show hooks and computes the ticket spans. Music
 * loading calls save the chosen song list into the shared play data, slide the main contents out
 * and open the loading panel. A cancel on that panel slides the contents back and only then runs
 * the stored cancel handler. Server disconnects are sorted by error code into a return to the
 * title screen, a duplicate-login popup, a forwarded event or an alert. Ticket expiry becomes
 * delayed popups plus a local notification, and ad video start and end are reported to the game
 * server.
 */
using UnityEngine;
using System.Collections.Generic;
using MNS;

public class GUI_Main : GUI_Base
{
	/// <summary>
	/// Callback run after a music-loading cancel has finished sliding the main contents back in; it
	/// is kept in mMusicLoadingCanceledHandler and cleared after one call.
	/// </summary>
	public delegate void delegateMusicLoadingCanceled();

	public MusicListPool				m_musicPool;
	public StoreMusicListPool			m_StoreMusicListPool;
	public InventoryMusicListPool		m_InventoryMusicListPool;
	public HomeNotice					m_homeNotice;

	public GlobalEnum.GUIType			TestStartGUI;
	public GlobalEnum.HomeSub			TestHomeSub;
	public GlobalEnum.ContentsSub		TestContents = GlobalEnum.ContentsSub.None;

	/// <summary>
	/// Exit popup for the device back key, built on the first press and then reused, toggling
	/// between shown and hidden.
	/// </summary>
	GameObject							androidExitPopup = null;
	/// <summary>
	/// Both spans come from server timestamps and change only in UpdateTickTime and
	/// UpdateTicketExpireTime; nothing here counts them down, so between refreshes they keep the
	/// value from the last call.
	/// </summary>
	System.TimeSpan						m_eventTicketTime   = new System.TimeSpan(0L);	// 이벤트 티켓 틱시간( 표시 )
	System.TimeSpan						m_remainTicketTime  = new System.TimeSpan(0L);	// 티켓 만료시간 틱시간( 표시 )

	// Combo Preview...
	public MusicLoading					m_MusicLoading;
	/// <summary>
	/// Set by every MusicLoading* call, so a new request replaces the handler of the previous one.
	/// </summary>
	delegateMusicLoadingCanceled		mMusicLoadingCanceledHandler;

	private static GUI_Main _instance = null;
    public static bool Instanced() { return _instance != null; }
    /// <summary>
    /// Falls back to a scene search when DoAwake has not yet stored the instance; if no object is
    /// found it logs an error and returns null.
    /// </summary>
    public static GUI_Main Instance
    {                                        
        // code:sigleton....
        get 
        {
            if (_instance == null)
            {
                _instance = (GUI_Main)FindObjectOfType(typeof(GUI_Main));
                if(_instance == null)
                {
                    Debug.LogError("GUI_Main object not found!");
                }
            }

            return _instance;
        }
    }

	#region Ticket Properties................................................................
	public System.TimeSpan EventTicketTime
	{
		get { return m_eventTicketTime; } 
	}

	// 이벤트 티켓 만료까지 남은시간이 남아있는지..
	public bool IsEventTicketTime
	{
		// Each read also writes the ad helper's isTicket flag, so that flag follows whichever of
		// this property or IsTicketTime was read last.
		get 
		{ 
			if( m_eventTicketTime.TotalSeconds > 0 )
			{
				SOLVETRA_AdMob_Helper.Instance.isTicket = true;
				return true;
			}

			SOLVETRA_AdMob_Helper.Instance.isTicket = false;

			return false;	
		}
	}

	public System.TimeSpan RemainTicketTime
	{
		get { return m_remainTicketTime; } 
	}

	// 티켓 유효시간이 아직 남아있는지..
	public bool IsTicketTime
	{
		// Same pattern on the paid ticket span: e.g. 90 seconds left reads true and sets isTicket,
		// while zero or a negative span reads false and clears it.
		get 
		{ 
			if( m_remainTicketTime.TotalSeconds > 0 )
			{
				SOLVETRA_AdMob_Helper.Instance.isTicket = true;
				return true;
			}	

			SOLVETRA_AdMob_Helper.Instance.isTicket = false;

			return false;	
		}
	}
	#endregion

	protected override void DoAwake()
	{
		// Stored first so Instance needs no scene search while the rest of startup runs.
		_instance = this;

		MaterialManager.Ptr.LoadMainType( GlobalEnum.MainMaterialType.MainContents );
		MaterialManager.Ptr.LoadSubType( GlobalEnum.SubMaterialType.MainContents );
		MaterialManager.Ptr.LoadSubType( GlobalEnum.SubMaterialType.Christmas_MainContents );
		Debug.Log("MaterialManager.Ptr.LoadMainType( GlobalEnum.MainMaterialType.MainContents );");
		// 카메라 세팅...
		// 로비에서만 HD해상도 아니면 1/2짜리 텍스쳐 사용.
		// 활성화된 게임 오브젝트의 텍스쳐를 절반 텍스쳐로 변경.
		EZCamera.UseHalfTexture = !GlobalData.IsHD();

		// Collects every GUI object under this one; on non-HD devices each SimpleSprite whose
		// material already has a texture is switched to half texture, and sprites without a
		// texture are skipped.
		List<GameObject> objList = new List<GameObject>();
		EZCamera.GetAllGUIObject( gameObject, ref objList, false );

		if( GlobalData.IsHD() == false )
		{
			for( int i=0; i<objList.Count; ++i )
			{
				SimpleSprite sprite = objList[ i ].GetComponent<SimpleSprite>();
				if( sprite == null ) continue;
				if( sprite.renderer.sharedMaterial.mainTexture == null ) continue;
				sprite.IsHalfTexture = true;
			}
		}

		// Paired with the removal in DoOnDestroy, which builds a new delegate for the same method
		// and target; C# delegate equality matches the two.
		GlobalData.Instance.AddDisplayChangeHandler( new GlobalData.delegateDisplayChange( OnDisplayChanged ) );

		//Notice와 연결.
		NoticeData.Instance.LoadFile();
	}

	//어플리케이션을 끄거나 키거나, 홈버튼을 누를 때 작동. 
	//사용자가 볼 수 있는지 없는 지 여부.
	private void OnApplicationShowEvent( SOLVETRA_System.EApplicationShowType showType ){
		// Only the became-active event refreshes the camera orientation; any other show type is
		// ignored.
		if( showType == SOLVETRA_System.EApplicationShowType.applicationDidBecomeActive ){
			Debug.LogError("GUI_Main - OnApplicationShowEvent");
			GlobalData.Instance.UpdateCameraOrientation(true);
		}
	}

	protected override void DoStart()
	{
		// Runs before any screen is activated, so the loading panel and notice are already hidden
		// and the disconnect handler is registered.
		Initialize();

		SOLVETRA_System.OnApplicationShowEvent = OnApplicationShowEvent;

		// test application...
		Debug.Log("******************** GUI_Main.DoStart()");
		// Test-bed mode overrides the normal start; otherwise a return from gameplay opens
		// MainContents with the flag true, and any other last screen is reopened with false.
		if( _ObroRelU_Application.Instance.m_TestBed )
		{
			Debug.Log("******************** GUI_Testbed Active!");
			ActiveGUI( GlobalEnum.GUIType.TestBed, true );
		}
		else
		{
			if( GlobalData.Instance.g_LastGUI == GlobalEnum.GUIType.GamePlay )		// 게임 플레이에서 돌아오니까 로비로…
				ActiveGUI( GlobalEnum.GUIType.MainContents, true );
			else																// 아니면 온긴대로..
				ActiveGUI( GlobalData.Instance.g_LastGUI, false );
		}

		// device key...
		SOLVETRA_System.OnPressedDeviceKey = OnPressedDeviceKey;

		// Runs after the first screen is chosen; until then both spans are zero and both ticket
		// checks read false.
		UpdateTickTime();
	}

	// Update remain, event ticket time...
	public void UpdateTickTime()
	{
		// Remaining span = expiry minus local now plus TimeDifference, which shifts local now onto
		// server time; e.g. expiry 12:00, local now 10:00 and a difference of +0:30 give 2:30, and
		// a past expiry gives a negative span.
		m_remainTicketTime  = MNS.Singleton<NetworkData>.Instance.TicketExpiredAt - System.DateTime.Now + MNS.Singleton<NetworkData>.Instance.TimeDifference;
		m_eventTicketTime   = MNS.Singleton<NetworkData>.Instance.FreeTicketAt   - System.DateTime.Now + MNS.Singleton<NetworkData>.Instance.TimeDifference;
	}

	private void OnPressedDeviceKey( string key ){
		
		Debug.LogWarning("[Unity] OnPressedDeviceKey");
		
		// Only the back key is handled; the first press builds the popup under this object,
		// rescales it, re-sorts the cameras and activates it, and later presses toggle it.
		if( key.Equals("KEYCODE_BACK") )
		{
			if( androidExitPopup == null ){
				GameObject prefab = PrefabLoad( "_Android/GUI_Exit" );
				androidExitPopup = Instantiate( prefab ) as GameObject;
				androidExitPopup.transform.parent = this.gameObject.transform;	
				EZCamera.Rescale( androidExitPopup );
				EZCamera.Sort();
				
				GUIBehaviour guiBehaviour = androidExitPopup.GetComponent<GUIBehaviour>();
				if( guiBehaviour != null )
				{
					guiBehaviour.Activation( null );
					// Returns right after the first activation so the toggle below does not hide
					// the new popup at once.
					return;
				}
			}
			
			if( !androidExitPopup.active ){
				GUIBehaviour guiBehaviour = androidExitPopup.GetComponent<GUIBehaviour>();
				if( guiBehaviour != null )
				{
					guiBehaviour.Activation( null );
				}
			}else{			
				androidExitPopup.SetActiveRecursively( false );	
			}
		}
	}

	protected override void DoOnDestroy(){

		// member.....
		// invoke callback을 물어간 상태에서 게임이 꺼지면 다시 켰을때.... notice callback이 돌면서 다음 scene이 불려진다.  
		CancelInvoke( "ShowPopupTicketRemain" );
		CancelInvoke( "ShowPopupTicketExpire" );
		
		// device key...
		SOLVETRA_System.OnPressedDeviceKey = null;
		// The static hooks are cleared so SOLVETRA_System does not call into this destroyed object.
		SOLVETRA_System.OnApplicationShowEvent = null;

		GlobalData.Instance.RemoveDisplayChangeHandler( new GlobalData.delegateDisplayChange( OnDisplayChanged ) );

		// Base cleanup runs last, after every static hook pointing at this object has been
		// cleared.
		base.DoOnDestroy();
	}

	#region Music....
	/// <summary>
	/// With a null or empty list the cancel handler runs at once and nothing loads; otherwise the
	/// index drawn from NextRange(0, Count - 1) is passed on.
	/// </summary>
	public void MusicRandomLoadingActive( List<_GetMusicInfobyAlbumIDX> musicList ,
										  int albumIndex,									                                  
			 							  delegateMusicLoadingCanceled cancelHandler )
	{
		if( musicList == null || musicList.Count <= 0 )
		{
			if( cancelHandler != null ) cancelHandler();
			Debug.LogError("Check MusicList : if( musicList == null || musicList.Count <= 0 )");
			return;
		}
		MusicLoadingActive(musicList ,
						   albumIndex,
					  MNS.Random.Instance.NextRange( 0, musicList.Count - 1 ) ,
					  cancelHandler );
	}
	
	public void MusicLoadingActive( List<_GetMusicInfobyAlbumIDX> musicList ,
								  int albumIndex,	
								  int playIndex,								                                  
			 					  delegateMusicLoadingCanceled cancelHandler )
	{
		// Ignored unless MainContents is the active screen, because MusicLoadingAnimation casts
		// the active GUI to GUI_MainContents and uses it without a check.
		if( mActivedGUI != GlobalEnum.GUIType.MainContents ) return;
		if (musicList == null || musicList.Count <= 0) {	// 곡 넘버는 이미 구한 상황이니 만약 리스트가 없을 때는 이 조건문을 들어간다.
			return;
		}


		// Order: record the played index, store the cancel handler, start the slide-out, save the
		// list, then open the loading panel.
		GlobalData.Instance.g_NowPlayData.AddPlayMusic( playIndex );
		
		mMusicLoadingCanceledHandler = cancelHandler;
		MusicLoadingAnimation( false, null );

		// 러닝중인 곡 리스트를 세이브 한다..
		GlobalData.Instance.g_NowPlayData.SavePlayData( musicList, playIndex , albumIndex );

		// An out-of-range playIndex makes the panel show the first song, while the index was
		// already recorded and saved as given.
		if( playIndex >= 0 && playIndex < musicList.Count )
			m_MusicLoading.Active( OnMusicLoadingCancelHandler, musicList[ playIndex ],albumIndex );
		else
			m_MusicLoading.Active( OnMusicLoadingCancelHandler, musicList[ 0 ],albumIndex );
	}

	public void MusicLoadingRetry( delegateMusicLoadingCanceled cancelHandler )
	{
		mMusicLoadingCanceledHandler = cancelHandler;
		MusicLoadingAnimation( false, null );
		// Reloads the current song of the saved play data in the saved album, with the same
		// slide-out and cancel wiring as MusicLoadingActive.
		m_MusicLoading.Active( OnMusicLoadingCancelHandler, GlobalData.Instance.g_NowPlayData.GetCurrentMusicData(true).mMusicInfo,
													      GlobalData.Instance.g_NowPlayData.album_idx );
	}

	/// <summary>
	/// Takes no list or index; the song comes from the current entry of the saved play data.
	/// </summary>
	public void MusicLoadingRandom( delegateMusicLoadingCanceled cancelHandler )
	{
		mMusicLoadingCanceledHandler = cancelHandler;
		MusicLoadingAnimation( false, null );

		m_MusicLoading.Active( OnMusicLoadingCancelHandler, GlobalData.Instance.g_NowPlayData.GetCurrentMusicData(true).mMusicInfo,
													      GlobalData.Instance.g_NowPlayData.album_idx );
	}

	public void MusicLoadingNext( delegateMusicLoadingCanceled cancelHandler )
	{
		mMusicLoadingCanceledHandler = cancelHandler;
		MusicLoadingAnimation( false, null );
		// Advances the saved play data with GetNextMusic and loads the song it returns.
		m_MusicLoading.Active( OnMusicLoadingCancelHandler, GlobalData.Instance.g_NowPlayData.GetNextMusic().mMusicInfo,
													      GlobalData.Instance.g_NowPlayData.album_idx );
	}

	/// <summary>
	/// Both base entry points store OnMusicLoadingNextCancelHandler, so a cancel ends back in
	/// GamePlay instead of calling a caller's handler.
	/// </summary>
	public override void baseMusicLoadingRandom() 
	{
		MusicLoadingRandom( OnMusicLoadingNextCancelHandler );
	}

	public override void baseMusicLoadingNext() 
	{
		MusicLoadingNext( OnMusicLoadingNextCancelHandler );
	}

	/// <summary>
	/// Runs as the stored handler once the first slide-in finishes; it starts a second slide-in,
	/// and when that ends album play is marked stopped and GamePlay is activated.
	/// </summary>
	private void OnMusicLoadingNextCancelHandler()
	{
		MusicLoadingAnimation( true, OnCancelNextAnimEnd );
	}

	private void OnCancelNextAnimEnd( EZAnimation anim )
	{
		GlobalData.Instance.g_NowPlayData.is_album_play_stop = true;
		Instance.ActiveGUI( GlobalEnum.GUIType.GamePlay, false );
	}

	private void OnMusicLoadingCancelHandler()
	{
		// The contents slide back first; the stored handler runs only from the animation's
		// completion callback.
		MusicLoadingAnimation( true, OnCancelAnimEnd );

		if (MNS.Singleton<NetworkData>.Instance.ADPopcorn) {
			SOLVETRA_AD_Helper.Instance.CloseAD( SOLVETRA_AD_Helper.eType.AdPopcorn );
		}
	}

	/// <summary>
	/// isIn true slides the contents in and false slides them out, over 0.5 s with linear easing
	/// from x = 0, y = 0; LandscapeLeft uses direction (-1, 0) and every other orientation (0, -1).
	/// </summary>
	private void MusicLoadingAnimation( bool isIn, EZAnimation.CompletionDelegate completeDelegate )
	{
		// Null whenever the active GUI is not a GUI_MainContents.
		GUI_MainContents mainContent = FindGUI( mActivedGUI ) as GUI_MainContents;
		Vector3 pos = mainContent.transform.position;
		pos.x = 0;
		pos.y = 0;
		Debug.Log("pos - : " + pos.z );
		if( GlobalData.Instance.CurrentDisplay == ScreenOrientation.LandscapeLeft )
		{			
			string s = mainContent.gameObject.name;
			AnimateScreenInOut.Do( mainContent.gameObject, -1f, 0f, isIn, pos , ContentsControl.CONTENT_SIZE , EZAnimation.GetInterpolator( EZAnimation.EASING_TYPE.Linear ), 0.5f, 0f, null, completeDelegate );
		}
		else
            AnimateScreenInOut.Do(mainContent.gameObject, 0f, -1f, isIn, pos, ContentsControl.CONTENT_SIZE, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.5f, 0f, null, completeDelegate);
	}
	
	/// <summary>
	/// Cleared after the call so one cancel runs the handler at most once.
	/// </summary>
	private void OnCancelAnimEnd( EZAnimation anim )
	{
		if( mMusicLoadingCanceledHandler != null ) mMusicLoadingCanceledHandler();
		mMusicLoadingCanceledHandler = null;
	}
	#endregion

	#region Callback....
	/// <summary>
	/// Checks run in order: close the ad, send channel errors straight to the title, ask about
	/// duplicate login via popup, forward membership, club, session and sync errors, and show an
	/// alert for everything else.
	/// </summary>
	void OnServerDisconnected( ServerType server, int error, string err_msg )
	{	
		if (MNS.Singleton<NetworkData>.Instance.ADPopcorn) {
			SOLVETRA_AD_Helper.Instance.CloseAD( SOLVETRA_AD_Helper.eType.AdPopcorn );
		}

		// Game Server Popup...장치 마비가 일어난 것이니 제일 먼저 끊는다.-_ -
		if( error == (int)DisconnectErrorCode.ChannelDisconnected ||
            error == (int)DisconnectErrorCode.ChannelNotActivated )
		{
            // Home Notice 는 잔류...
            m_homeNotice.gameObject.SetActiveRecursively( false );

			ActiveGUI( GlobalEnum.GUIType.Title, true );
			m_BackgroundScript.SetBackgroundActive( false );
			return;
		}
		else if( error == (int)DisconnectErrorCode.LoginDuplication )
		{
			Instance.Popup( AlertData.AlertType.LOGIN_DUPLICATION, OnLoginDuplicate );
			return;
		}
		else if ( error == (int)DisconnectErrorCode.MemberShipError ||
                  error == (int)DisconnectErrorCode.MemberShipDebuff ||              
                  error == (int)DisconnectErrorCode.MemberShipNotFound ||
                  error == (int)DisconnectErrorCode.MemberShipNoSavePlay ||  
                  error == (int)DisconnectErrorCode.MemberShipIdle ||
                  error == (int)DisconnectErrorCode.MemberShipOutGame ||
                  error == (int)DisconnectErrorCode.MemberShipBreak ||          
                  error == (int)DisconnectErrorCode.MemberClubError ||
                  error == (int)DisconnectErrorCode.MemberClubDebuff ||              
                  error == (int)DisconnectErrorCode.MemberClubNotFound ||
                  error == (int)DisconnectErrorCode.MemberClubNoSavePlay ||              
                  error == (int)DisconnectErrorCode.MemberClubIdle ||
                  error == (int)DisconnectErrorCode.MemberClubOutGame||
				  error == (int)DisconnectErrorCode.MemberClubBreak ||
                  error == (int)DisconnectErrorCode.PLA_INVALID_USER ||
				  error == (int)DisconnectErrorCode.PLA_EXPIRED_USER_SESSION ||
                  error == (int)DisconnectErrorCode.MemberBLEError ||
				  error == (int)DisconnectErrorCode.SmashImpossible ||
				  error == (int)DisconnectErrorCode.SmashTimeSync ||
				  error == (int)DisconnectErrorCode.SmashServerError)
		{
			Debug.Log("Pass OnServerDisconnected Message");
			// These codes show no popup here; the event carries the error code and message so a
			// listener can respond.
			PBX_Event.TriggerEvent( "EVENT_NET_SERVER_DISCONNECTED", server, error, err_msg );
			return;
		}
		
		// Remaining codes fire the event with only the server type and then show an alert.
		PBX_Event.TriggerEvent( "EVENT_NET_SERVER_DISCONNECTED", server );

        AlertData data = new AlertData( "SERVER", "Disconnected to Game", GlobalData.GetString(StringDataEnum.UITEXT.OK) );
		// The second alert line is the server message, or the enum name when the message is empty;
		// NetworkTimeout swaps in a fixed network hint, and down, busy and updating keep the text.
		data.Text2 = string.IsNullOrEmpty( err_msg ) ? ((DisconnectErrorCode)error).ToString() : err_msg;

		switch( error )
		{
        case (int)DisconnectErrorCode.ServerDown: 
        case (int)DisconnectErrorCode.ServerBusy: 
        case (int)DisconnectErrorCode.ServerUpdating:
			break;
		case (int)DisconnectErrorCode.NetworkTimeout: 
			data.Text2 = "Please check\nyour network connection.";
			break;
		}
		
		Debug.Log("error - " + error);
		// A version-check failure routes OK to the update page and quits; every other code routes
		// OK back to the title screen.
		if( error == (int)DisconnectErrorCode.VersionCheckError )
		{
			Debug.Log("MNS.DisconnectErrorCode.VersionCheckError");
			Popup( PopupControl.Kind.Alert, Vector3.zero, OnVersionCheckedOk, data );
		}
		else
			Popup( PopupControl.Kind.Alert, Vector3.zero, OnServerDisconnectOK, data );	
	}
	
	/// <summary>
	/// Clears the stored login flags and credentials before dropping the game connection, so the
	/// title screen starts with none of them.
	/// </summary>
	void OnLoginDuplicate( int btnIndex, PopupControl.Kind type ){
		GlobalData.Instance.WasLogin = false;
		GlobalData.Instance.TryFormal = false;
		GlobalData.Instance.UserName = string.Empty;
		GlobalData.Instance.Password = string.Empty;
		MNS.Singleton<Network>.Instance.DisconnectTo( MNS.ServerType.GAME );
		Instance.ActiveGUI( GlobalEnum.GUIType.Title, false );
	}
	
	/// <summary>
	/// Same return to the title with the background hidden as the channel-disconnect path.
	/// </summary>
	void OnServerMaintenance( int btnIndex, PopupControl.Kind popupKind)
	{
		ActiveGUI( GlobalEnum.GUIType.Title, true );
		m_BackgroundScript.SetBackgroundActive( false );
	}

	/// <summary>
	/// Clears play and network data, opens an update page chosen by the store identifier, with a
	/// generic page for any other identifier, then quits.
	/// </summary>
	void OnVersionCheckedOk( int btnIndex, PopupControl.Kind popupKind)
	{
		Debug.Log("Moved Itunes page");
		GlobalData.Instance.g_ActiveContents = GlobalEnum.ContentsSub.None;			
		GlobalData.Instance.g_NowPlayData.PlayClear();
		MNS.Singleton<NetworkData>.Instance.Clear();

		if( _ObroRelU_Application.Instance.identifier == ApplicationIdentifier.Tstore )
			Application.OpenURL("http://update.example/tstoreversion.html");
		else if( _ObroRelU_Application.Instance.identifier == ApplicationIdentifier.GooglePlay )
			Application.OpenURL("http://update.example/playversion.html");
		else if( _ObroRelU_Application.Instance.identifier == ApplicationIdentifier.OllehMarket )
			Application.OpenURL("http://update.example/ollehversion.html");
		else if( _ObroRelU_Application.Instance.identifier == ApplicationIdentifier.OuterLocal )
			Application.OpenURL("http://update.example/samsungappsversion.html");
		else	// 혹시 모를 예외 처리..
			Application.OpenURL("http://update.example/redirect.html");
		Application.Quit();
	}
	
	/// <summary>
	/// Play and network data are cleared before the title screen opens, so no state from the
	/// dropped session carries over.
	/// </summary>
	public void OnServerDisconnectOK( int btnIndex, PopupControl.Kind popupKind)
	{
		GlobalData.Instance.g_ActiveContents = GlobalEnum.ContentsSub.None;			
		GlobalData.Instance.g_NowPlayData.PlayClear();
		MNS.Singleton<NetworkData>.Instance.Clear();

		ActiveGUI( GlobalEnum.GUIType.Title, true );
		m_BackgroundScript.SetBackgroundActive( false );
	}

	#endregion

	protected override void Initialize()
	{
		// MLC....
		if( m_MusicLoading == null )
			Debug.LogError("m_MusicLoading is NULL!!!!");

		// The loading panel and home notice start hidden; only the loading calls and notice code
		// show them.
		m_MusicLoading.gameObject.SetActiveRecursively( false );
		m_homeNotice.gameObject.SetActiveRecursively( false );

		// Register....
		MNS.Singleton<NetworkHandler>.Instance.OnServerDisconnectedHandler = OnServerDisconnected;
		// The device's ad video answers, until the song card takes them over.
		AdMob.OnAdMobStartResponseHandler = adColonyVideosStart;
		AdMob.OnAdMobEndResponseHandler = adColonyVideosEnd;

		// Base member...
		base.Initialize();
	}
	
	private void OnCloseMission()
	{
		
	}

	

	/// <summary>
	/// Stops all music first, then starts m_mainBGM with a normal fade, passing _bImmediate on to
	/// PlayMusic.
	/// </summary>
	public void PlayMainBGM( bool _bImmediate )
	{
		PB_Audio.AllMusicStop(false);
		PB_Audio.PlayMusic( m_mainBGM, _bImmediate, PB_Audio.AudioFade.Normal );
	}

	// Update to Notice...
	public void UpdateTicketExpireTime()
	{
		// Cancel local push...
		SOLVETRA_System_Helper.Instance.CancelAllLocalNotifications();
		// Clears every pending local notification and both popup timers first, so repeated calls
		// never stack duplicate reminders.
		CancelInvoke( "ShowPopupTicketExpire" );
		CancelInvoke( "ShowPopupTicketRemain" );

		// event...
		if( MNS.Singleton<NetworkData>.Instance.FreeTicketAt > MNS.Singleton<NetworkData>.Instance.ServerTime )
		{
			// The event span is refreshed only while the free ticket lies ahead of server time;
			// otherwise it keeps its previous value.
			m_eventTicketTime   = MNS.Singleton<NetworkData>.Instance.FreeTicketAt - System.DateTime.Now + MNS.Singleton<NetworkData>.Instance.TimeDifference;
		}
		
		// remain...
		if( MNS.Singleton<NetworkData>.Instance.TicketExpiredAt < MNS.Singleton<NetworkData>.Instance.ServerTime )
		{
			// A ticket already expired by server time schedules nothing and leaves
			// m_remainTicketTime unchanged.
			return;
		}

		m_remainTicketTime = MNS.Singleton<NetworkData>.Instance.TicketExpiredAt - System.DateTime.Now + MNS.Singleton<NetworkData>.Instance.TimeDifference;
		// Checked again on local time corrected by TimeDifference, which can disagree with the
		// server-time check above.
		if( m_remainTicketTime.TotalSeconds <= 0 )
		{
			return;
		}

		//Holding
		if( m_remainTicketTime.TotalSeconds > 0 )
		{
			// The expiry popup fires when the span runs out, and a local notification is scheduled
			// for the same moment.
			Invoke("ShowPopupTicketExpire", (float)m_remainTicketTime.TotalSeconds );
			
			// 미션 & 이벤트 알림...
			SOLVETRA_System_Helper.Instance.ScheduleLocalNotification( m_remainTicketTime.TotalSeconds, GlobalData.GetString(StringDataEnum.PUSH.TICKET_EXPIRE), SOLVETRA_System.ENotificationType.Ticket );
		}
		
		// Adds a reminder two days before expiry only when more than two days remain; e.g. 3 days
		// left gives a delay of 259200 - 172800 = 86400 seconds.
		if( m_remainTicketTime.TotalDays > 2 )
		{
			Invoke( "ShowPopupTicketRemain", (float)(m_remainTicketTime.TotalSeconds - 2 * 24 * 60 * 60) );
		}
	}

	/// <summary>
	/// Both ticket popups offer OK plus a store button, and OnPurchaseConfirmPopup handles the
	/// answer.
	/// </summary>
	private void ShowPopupTicketRemain()
	{
		Debug.LogError( "ShowPopupTicketRemain" );
		AlertData alertData = new AlertData( string.Empty, GlobalData.GetString(StringDataEnum.AlertMsg.TICKET_REMAIN), GlobalData.GetString(StringDataEnum.UITEXT.OK) );
		alertData.Title = "TICKET";
		alertData.ButtonText2 = GlobalData.GetString(StringDataEnum.UITEXT.GO_STORE);
        Instance.Popup( PopupControl.Kind.Alert, Vector3.zero, OnPurchaseConfirmPopup, alertData );
	}

	private void ShowPopupTicketExpire()
	{
		AlertData alertData = new AlertData( string.Empty, GlobalData.GetString(StringDataEnum.AlertMsg.TICKET_EXPIRE), GlobalData.GetString(StringDataEnum.UITEXT.OK) );
        alertData.Title = "TICKET";
        alertData.ButtonText2 = GlobalData.GetString(StringDataEnum.UITEXT.GO_STORE);
        Instance.Popup( PopupControl.Kind.Alert, Vector3.zero, OnPurchaseConfirmPopup, alertData );
	}
	
	private void OnPurchaseConfirmPopup( int btnIndex, PopupControl.Kind type )
	{
        // Button index 1, the store button, opens the item store unless the store is already the
        // active content; any other button only closes the popup.
        if( btnIndex == 1 )
        {
            if( GlobalData.Instance.g_ActiveContents != GlobalEnum.ContentsSub.Store )
            {
                ActiveStoreGUI( GlobalEnum.MainMenus.STORE_Item, GlobalEnum.SubMenus.None );

            }
        }
        else
        {
        }
	}

	/// <summary>
	/// The selection is written into GlobalData before MainContents is activated, because
	/// GUI_MainContents reads g_ActiveContents in PreActivation.
	/// </summary>
	public void ActiveStoreGUI( GlobalEnum.MainMenus _eSelectedStoreMainmenu, GlobalEnum.SubMenus _eSelectedStoreSubMenu )
	{
		GlobalData.Instance.g_eSelectedStoreMainmenu = _eSelectedStoreMainmenu;
		GlobalData.Instance.g_eSelectedStoreSubmenu = _eSelectedStoreSubMenu;
		GlobalData.Instance.g_SelectedHome = GlobalEnum.HomeSub.Store;
		GlobalData.Instance.g_ActiveContents = GlobalEnum.ContentsSub.Store;
		Instance.ActiveGUI( GlobalEnum.GUIType.MainContents, true );
	}

    #region AD_Colony....
    /// <summary>
    /// The ack handler is added before the request is sent.
    /// </summary>
    public void adColonyVideosStart()
    {
        // 일단 C2G_RequestWatchAdVideoStart를 보낸다.
        Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_RequestWatchAdVideoStartAck>( OnG2C_RequestWatchAdVideoStartAck );
        C2G_RequestWatchAdVideoStart packet = new C2G_RequestWatchAdVideoStart();
        Singleton<Network>.Instance.SendPacket( packet );
    }

    public void OnG2C_RequestWatchAdVideoStartAck( G2C_RequestWatchAdVideoStartAck packet )
    {
        Debug.LogError("OnG2C_RequestWatchAdVideoStartAck");
    }

    public void adColonyVideosEnd()
    {
        // ADColony 광고 시청이 끝나면 서버로 advideoEnd에 대한 Request packet을 보낸다.
        Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_RequestWatchAdVideoEndAck>( OnG2C_RequestWatchAdVideoEndAck );
        C2G_RequestWatchAdVideoEnd packet = new C2G_RequestWatchAdVideoEnd();
        Singleton<Network>.Instance.SendPacket( packet );
    }

    /// <summary>
    /// The server returns the new point total, which is written to both Coin and
    /// CoinRechargeAtNumCoin.
    /// </summary>
    public void OnG2C_RequestWatchAdVideoEndAck( G2C_RequestWatchAdVideoEndAck packet )
    {
        Debug.LogError( "VideoEnd Packet: " +  packet.result_point);
        NetworkData.Instance.Coin = packet.result_point;
        NetworkData.Instance.CoinRechargeAtNumCoin = packet.result_point;
    }
    #endregion
}
