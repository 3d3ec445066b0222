/*
 * Runs the in-game flow between song play, the result screen and the return to the menu scene, and
 * passes server acknowledgements to the gameplay manager or the result view. LoadSubScene records
 * the old and new sub-scene, and DeActive fades an input-blocking overlay in (for GUI it skips
 * straight on). OnFadeOutEnd then tears down any result view and calls Active, which builds the
 * new sub-scene and fades the overlay out; OnFadeEnd then starts the cost check or finishes the
 * result view. Network requests go one at a time through the m_bWaitPacket flag: the send
 * coroutines wait until it clears, then set it, and an acknowledgement handler or
 * StartNetworkWaitTimer clears it again. Most popup helpers follow one pattern: instantiate the
 * prefab, rescale its GUI children, halve textures on non-HD screens, and rotate for landscape.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene singleton through O2Singleton; other code reaches it as
/// O2Singleton&lt;GUI_GamePlay&gt;.Ptr, as OnG2C_RequestNewRandomPlayAck does for itself.
/// </summary>
public class GUI_GamePlay : O2Singleton<GUI_GamePlay>
{
    /// <summary>
    /// GamePlay and Result are built inside this scene by Active. GUI and GUI_RecipeList both leave
    /// by loading the GUI scene; GUI_RecipeList first points the menu selections at the recipe
    /// page.
    /// </summary>
    public enum SubScene
    {
        GamePlay = 0,
        Result = 1,
        GUI = 2,
        GUI_RecipeList = 3,
    };
    /// <summary>
    /// Resources subfolder placed in front of the prefab names; Resources.Load paths are built as
    /// this folder, "/", and the prefab name.
    /// </summary>
    public static readonly string PREFABS_RESOURCE_PATH = "NotePrefabs";

    /// <summary>
    /// Static, so the latest location text outlives this instance. LBSResult writes it and
    /// SendGamePlayResult sends it as WGS84_my_location; it stays empty until the first callback
    /// arrives.
    /// </summary>
    private static string m_lbsResult = string.Empty;

    /// <summary>
    /// Sub-scene being left. OnFadeOutEnd reads it to decide whether the result view must be
    /// destroyed.
    /// </summary>
    SubScene m_prevScene;

    [HideInInspector]
    private SubScene m_currentScene = SubScene.GUI;
    /// <summary>
    /// Overlay whose alpha the fades animate. It is active while a transition runs so touches are
    /// blocked, and its active flag is switched together with m_bAnimation.
    /// </summary>
    public GameObject m_BlockInput;
    public GamePlayManager m_gamePlayManager = null;

    /// <summary>
    /// Result view built by Active for the Result sub-scene and destroyed and nulled by
    /// OnFadeOutEnd when Result is left. The acknowledgement handlers that forward to it
    /// dereference it directly.
    /// </summary>
    private GameResultContents m_result = null;
    public string m_resultPrefab = null;
    /// <summary>
    /// One-request-at-a-time gate shared by ConnectToServer, the send coroutines, the
    /// acknowledgement handlers and StartNetworkWaitTimer.
    /// </summary>
    private bool m_bWaitPacket = false;

    public string m_alertPrefabName = null;
    public string m_strAddAlbumPrefabName = null;
    public string m_strOptimizePresetPrefabName = null;
    public string m_InduceFormalPrefabName = null;
    /// <summary>
    /// Created with new on the first album-list acknowledgement; the later album acknowledgements
    /// call into this same instance.
    /// </summary>
    private GUI_AddAlbum m_GUIAddAlbum = null;

    /// <summary>
    /// True while a fade-in or fade-out started by Active or DeActive is running.
    /// </summary>
    public bool IsAnimation
    {
        get
        {
            return m_bAnimation;
        }
    }


    private bool m_bAnimation = false;

    private MissionReward m_reward;

    // Use this for initialization
    protected override void DoAwake()
    {
        // The gameplay manager starts hidden; ActiveGamePlay turns it back on only when a song is
        // about to be played.
        m_gamePlayManager.gameObject.SetActiveRecursively(false);
    }

    protected override void DoStart()
    {
        // Static hook; DoOnDestroy clears it so it no longer points at this destroyed instance.
        SOLVETRA_System.OnApplicationShowEvent = OnApplicationShowEvent;
        Camera.main.transparencySortMode = TransparencySortMode.Orthographic;

        // When the play data marks the album run as stopped, the first sub-scene is the result
        // screen; otherwise a song is played.
        if (GlobalData.Instance.g_NowPlayData.is_album_play_stop)
        {
            m_currentScene = SubScene.Result;
        }
        else
        {
            m_currentScene = SubScene.GamePlay;
        }
        NetworkHandler.Instance.OnServerDisconnectedHandler = OnServerDisconnected;

        // Rolls the main camera around its z axis by the angle for the current orientation.
        Camera.mainCamera.transform.localEulerAngles = new Vector3(0, 0, GlobalData.Instance.GetOrientationAngle());

        if (_ObroRelU_Application.Instance)
        {
            _ObroRelU_Application.Instance.UpdateScreenMarginBlock(10);
        }

        // ConnectToServer sets m_bWaitPacket, so the send coroutines started later wait until the
        // wait timer sees the connection.
        if (!Network.Instance.GameServer.Connected)
        {
            ConnectToServer();
        }

        // Builds the first sub-scene directly with no fade-out, because there is nothing to tear
        // down yet.
        Active();

        SOLVETRA_System.OnPressedDeviceKey = OnPressedDeviceKey;
    }


    /// <summary>
    /// On return to the foreground, the camera orientation is applied again.
    /// </summary>
    private void OnApplicationShowEvent(SOLVETRA_System.EApplicationShowType showType)
    {
        if (showType == SOLVETRA_System.EApplicationShowType.applicationDidBecomeActive)
        {
            Debug.LogError("GUI_GamePlay - OnApplicationShowEvent");

            GlobalData.Instance.UpdateCameraOrientation(true);
        }
    }

    /// <summary>
    /// Clears both static hooks before the base teardown so they no longer point at this instance.
    /// </summary>
    protected override void DoOnDestroy()
    {
        SOLVETRA_System.OnPressedDeviceKey = null;
        SOLVETRA_System.OnApplicationShowEvent = null;

        base.DoOnDestroy();
    }

    /// <summary>
    /// Exit popup created on the first back press and then toggled on later presses.
    /// </summary>
    GameObject androidExitPopup = null;
    /// <summary>
    /// Reacts only to the back key. Outside GamePlay it always opens or closes the exit popup.
    /// During GamePlay it does so only when the manager allows pausing. Opening the popup also
    /// pauses the game; closing it only hides it.
    /// </summary>
    void OnPressedDeviceKey(string key)
    {
        if (!key.Equals("KEYCODE_BACK"))
        {
            return;
        }
        if (m_currentScene != SubScene.GamePlay)
        {
            if (androidExitPopup == null)
            {
                GameObject exitPrefab = GUI_Base.PrefabLoad("_Android/GUI_Exit");
                androidExitPopup = (GameObject)GameObject.Instantiate(exitPrefab);
                // Parenting under this object ties the popup's lifetime to this scene object.
                androidExitPopup.transform.parent = this.gameObject.transform;
                EZCamera.Rescale(androidExitPopup);
                EZCamera.Sort();

                GUIBehaviour g = androidExitPopup.GetComponent<GUIBehaviour>();
                // When the prefab has a GUIBehaviour, the first press activates it and returns.
                // Without one, control falls through to the toggle below.
                if (g != null)
                {
                    g.Activation();

                    O2Singleton<GamePlayManager>.Ptr.PauseButtonDown();
                    return;
                }
            }
            // Reached on later presses: an inactive popup is activated and the game paused again,
            // and an active one is hidden.
            if (!androidExitPopup.active)
            {
                GUIBehaviour g = androidExitPopup.GetComponent<GUIBehaviour>();
                g.Activation();
                O2Singleton<GamePlayManager>.Ptr.PauseButtonDown();
            }
            else
            {
                androidExitPopup.SetActiveRecursively(false);
            }
        }
        else
        {
            // While a song is playing, the back key is ignored at moments when the manager reports
            // that pausing is not allowed.
            if (!O2Singleton<GamePlayManager>.Ptr.enablePause())
            {
                return;
            }

            if (androidExitPopup == null)
            {
                GameObject exitPrefab = GUI_Base.PrefabLoad("_Android/GUI_Exit");
                androidExitPopup = (GameObject)GameObject.Instantiate(exitPrefab);
                androidExitPopup.transform.parent = this.gameObject.transform;
                EZCamera.Rescale(androidExitPopup);
                EZCamera.Sort();

                GUIBehaviour g = androidExitPopup.GetComponent<GUIBehaviour>();
                if (g != null)
                {
                    g.Activation();

                    O2Singleton<GamePlayManager>.Ptr.PauseButtonDown();
                    return;
                }
            }
            if (!androidExitPopup.active)
            {
                GUIBehaviour g = androidExitPopup.GetComponent<GUIBehaviour>();
                g.Activation();
                O2Singleton<GamePlayManager>.Ptr.PauseButtonDown();
            }
            else
            {
                androidExitPopup.SetActiveRecursively(false);
            }
        }
    }

    protected override void DoOnEnable()
    {
        // Nine acknowledgement handlers are registered here. DoOnDisable removes the same nine, so
        // a disabled object receives none of them.
        NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMusicRankingMyRankingAck>(OnG2C_RequestMusicRankingMyRanking);
        NetworkHandler.Instance.Add_G2C_Handler<G2C_PlayerGameStartCostCheckAck>(OnG2C_CostAck);
        NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestNewRandomPlayAck>(OnG2C_RequestNewRandomPlayAck);
        NetworkHandler.Instance.Add_G2C_Handler<G2C_SetGameplayResultAck>(OnG2C_SetGameplayResultAck);
        NetworkHandler.Instance.Add_G2C_Handler<G2C_SetMyAlbumGameplayResultAck>(OnG2C_SetMyAlbumGameplayResultAck);
        NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMyAlbumListAck>(OnG2C_RequestMyAlbumListAck);
        NetworkHandler.Instance.Add_G2C_Handler<G2C_SetMyAlbumMusicListAck>(OnG2C_SetMyAlbumMusicListAck);
        NetworkHandler.Instance.Add_G2C_Handler<G2C_AddNewMyAlbumAndAddMusicAck>(OnG2C_AddNewMyAlbumAndAddMusicAck);
        NetworkHandler.Instance.Add_G2C_Handler<G2C_PlayerMissionSpot>(OnG2C_PlayerMissionSpotAck);

        SOLVETRA_LBS.OnLBSEvent = LBSResult;
    }

    /// <summary>
    /// Stores the latest location message for the next result packet. The log line runs before the
    /// assignment, so it prints the previous value.
    /// </summary>
    void LBSResult(string msg)
    {
        Debug.Log("!! LBS Result - " + m_lbsResult);
        m_lbsResult = msg;
    }

    protected override void DoOnDisable()
    {
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMusicRankingMyRankingAck>(OnG2C_RequestMusicRankingMyRanking);
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_PlayerGameStartCostCheckAck>(OnG2C_CostAck);
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestNewRandomPlayAck>(OnG2C_RequestNewRandomPlayAck);
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_SetGameplayResultAck>(OnG2C_SetGameplayResultAck);
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_SetMyAlbumGameplayResultAck>(OnG2C_SetMyAlbumGameplayResultAck);
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMyAlbumListAck>(OnG2C_RequestMyAlbumListAck);
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_SetMyAlbumMusicListAck>(OnG2C_SetMyAlbumMusicListAck);
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_AddNewMyAlbumAndAddMusicAck>(OnG2C_AddNewMyAlbumAndAddMusicAck);
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_PlayerMissionSpot>(OnG2C_PlayerMissionSpotAck);

        // Besides removing the handlers, the back-key hook is cleared here as well as in
        // DoOnDestroy.
        SOLVETRA_System.OnPressedDeviceKey = null;
    }

    /// <summary>
    /// Returns at once if a request is already pending, so repeated calls start neither a second
    /// timer nor a second connection. Otherwise it sets the gate, starts a 15-second wait timer
    /// that clears the gate once the game server reports connected, and opens the connection.
    /// </summary>
    void ConnectToServer()
    {
        if (m_bWaitPacket)
        {
            return;
        }
        m_bWaitPacket = true;
        StartCoroutine(StartNetworkWaitTimer(true));

        m_bWaitPacket = true;

        // The handler is set before ConnectTo, so the connection callback reaches
        // OnServerConnected and triggers the login.
        NetworkHandler.Instance.OnServerConnectedHandler = OnServerConnected;
        Network.Instance.ConnectTo(MNS.ServerType.GAME);
    }

    /// <summary>
    /// Unity calls this with false on resume. In Result a dropped connection is reopened. In
    /// GamePlay with a request still pending, another wait timer is started.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause == false && m_currentScene == SubScene.Result)
        {
            if (!Network.Instance.GameServer.Connected)
            {
                ConnectToServer();
            }
        }
        else if (pause == false && m_currentScene == SubScene.GamePlay && m_bWaitPacket)
        {
            StartCoroutine(StartNetworkWaitTimer(false));
        }
    }

    /// <summary>
    /// Ignored while a song is playing. Otherwise any open ads are closed first. Then a pending
    /// request ends in the disconnect alert, as do these four error codes. Any other code in Result
    /// reconnects silently.
    /// </summary>
    void OnServerDisconnected(MNS.ServerType server, int error, string err_msg)
    {
        Debug.Log("-------------DisconnectTo");

        if (m_currentScene == SubScene.GamePlay)
        {
            return;
        }

        // close ad.
        if (NetworkData.Instance.ADFresca)
        {
            SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdFresca);
        }
        if (NetworkData.Instance.ADPopcorn)
        {
            SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
        }

        if (m_bWaitPacket)
        {
            // Stops every coroutine on this behaviour, including wait timers and send coroutines
            // still polling the gate, so none of them raises a second alert later.
            StopAllCoroutines();

            ShowAlertPopup(DisconnectAlertOK, null, GlobalData.GetString(StringDataEnum.Network.DISCONNECTED), string.Empty, "Server");
            return;
        }

        switch (error)
        {
            case 90001:
            case 90002:
            case 90003:
            case 90004:
                ShowAlertPopup(DisconnectAlertOK, null, GlobalData.GetString(StringDataEnum.Network.DISCONNECTED), string.Empty, "Server");
                break;


            default:
                if (m_currentScene == SubScene.Result)
                {
                    ConnectToServer();
                }
                break;
        }
    }

    /// <summary>
    /// OK on the disconnect alert drops the current play data and returns to the menu. Because GUI
    /// skips the fade, OnFadeOutEnd and Active run at once and load the GUI scene.
    /// </summary>
    void DisconnectAlertOK()
    {
        GlobalData.Instance.g_NowPlayData.Clear();

        LoadSubScene(SubScene.GUI);
    }

    /// <summary>
    /// Runs when the overlay has faded out and input is unblocked. GamePlay starts the cost check,
    /// whose acknowledgement starts the song; Result lets the result view finish its activation.
    /// </summary>
    void OnFadeEnd(EZAnimation anim)
    {
        m_bAnimation = false;
        m_BlockInput.active = false;

        Debug.Log(" $!@!@$!@$!@$!@$ ");

        switch (m_currentScene)
        {
            case SubScene.GamePlay:
                StartCoroutine(SendPlayerGameStartCostCheck());

                break;
            case SubScene.Result:

                m_result.PostActive();
                break;

            case SubScene.GUI:
                break;
        }
    }

    // 알림 팝업
    public void ShowAlertPopup(GUI_Alert.CloseDelegate closeHandle, GUI_Alert.CloseDelegate okHandle, string text1, string text2, string title, string ok = "", string cancel = "")
    {
        GameObject AlertPrefab = Resources.Load(PREFABS_RESOURCE_PATH + "/" + m_alertPrefabName) as GameObject;
        GameObject AlertObject = (GameObject)GameObject.Instantiate(AlertPrefab);

        List<GameObject> tempGUIChildList = new List<GameObject>();
        EZCamera.GetAllGUIObject(AlertObject, ref tempGUIChildList);
        EZCamera.Rescale(ref tempGUIChildList);
		// On non-HD screens, each collected sprite that has a texture is switched to half-size
		// texture mode; sprites without a texture are left alone.
		if (!GlobalData.IsHD())
		{
			for (int i = 0; i < tempGUIChildList.Count; ++i)
			{
				SimpleSprite theSprite = tempGUIChildList[i].GetComponent<SimpleSprite>();
				if (theSprite != null && theSprite.renderer.material.mainTexture != null)
				{
					theSprite.IsHalfTexture = true;
				}
			}
		}

        GUI_Alert alert = AlertObject.GetComponent<GUI_Alert>();
        alert.gameObject.SetActiveRecursively(true);
        alert.ShowPopup(closeHandle, okHandle, text1, text2, title);

        // Only non-empty strings replace the prefab's label texts.
        if (ok != string.Empty)
        {
            alert.m_acceptText.SetText(ok);
        }
        if (cancel != string.Empty)
        {
            alert.m_cancelText.SetText(cancel);
        }
        if (GlobalData.Instance.g_NativeOrientation == ScreenOrientation.LandscapeRight)
        {
            alert.Rotate(-90);
        }
        else if (GlobalData.Instance.g_NativeOrientation == ScreenOrientation.LandscapeLeft)
        {
            alert.Rotate(90);
        }

    }


    public void ShowBuyPointPopup()
    {
        // Handlers and texts are passed in the same crossed order. The slots named ok receive
        // OnBuyPointClose and the CANCEL string; the slots named close and cancel receive
        // OnBuyPointOk and the PURCHASE string.
        ShowMissionAlertPopup(OnBuyPointClose, OnBuyPointOk, string.Empty, GlobalData.GetString(StringDataEnum.AlertMsg.SHORT_POINT), "REWARD",
                    GlobalData.GetString(StringDataEnum.UITEXT.CANCEL), GlobalData.GetString(StringDataEnum.UITEXT.PURCHASE));
    }

    public void OnBuyPointClose()
    {
        Debug.Log("OnBuyPointClose");
    }

    /// <summary>
    /// Opens the purchase popup; closing that popup only writes a log line.
    /// </summary>
    public void OnBuyPointOk()
    {
        ShowPopup_BuyPoint(OnClosePopup_BuyPoint);
    }

    /// <summary>
    /// Item info is filled in before the popup is scaled. Unlike ShowAlertPopup, here the
    /// half-texture pass runs before Rescale. The popup is parented under this object after
    /// activation.
    /// </summary>
    private void ShowPopup_BuyPoint(Popup_BuyPoint.CloseDelegate closeDelegate)
    {
        GameObject popupBuyPointPrefab = Resources.Load("NotePrefabs/Popup_BuyPoint") as GameObject;
        GameObject popupBuyPoint = (GameObject)GameObject.Instantiate(popupBuyPointPrefab);
        Popup_BuyPoint popup = popupBuyPoint.GetComponent<Popup_BuyPoint>();
        popup.UpdateItemInfo();

        List<GameObject> tempGUIChildList = new List<GameObject>();
        EZCamera.GetAllGUIObject(popupBuyPoint, ref tempGUIChildList);
		if (!GlobalData.IsHD())
		{
			for (int i = 0; i < tempGUIChildList.Count; ++i)
			{
				SimpleSprite theSprite = tempGUIChildList[i].GetComponent<SimpleSprite>();
				if (theSprite != null && theSprite.renderer.material.mainTexture != null)
				{
					theSprite.IsHalfTexture = true;
				}
			}
		}
        EZCamera.Rescale(ref tempGUIChildList);
        EZCamera.Sort();

        GUIBehaviour g = popup.GetComponent<GUIBehaviour>();
        if (g != null)
        {
            g.Activation();
        }

        popup.transform.parent = this.transform;
        popup.Show(closeDelegate);
    }

    /// <summary>
    /// Only the reward popup's root object is rescaled. The collected child list is used just for
    /// the half-texture pass. The popup is then activated and parented under this object before
    /// Show receives the handlers and texts.
    /// </summary>
    public void ShowMissionAlertPopup(Popup_Alert_Reward.CloseDelegate okHandle, Popup_Alert_Reward.CloseDelegate closeHandle, string text1, string text2, string title, string ok = "", string cancel = "")
    {
        GameObject popupPrefab = Resources.Load("NotePrefabs/Popup_Alert_Reward") as GameObject;
        GameObject popupObject = (GameObject)GameObject.Instantiate(popupPrefab);

        Popup_Alert_Reward alert = popupObject.GetComponent<Popup_Alert_Reward>();

        List<GameObject> tempGUIChildList = new List<GameObject>();
        EZCamera.GetAllGUIObject(popupObject, ref tempGUIChildList);
        EZCamera.Rescale(popupObject);
		if (!GlobalData.IsHD())
		{
			for (int i = 0; i < tempGUIChildList.Count; ++i)
			{
				SimpleSprite theSprite = tempGUIChildList[i].GetComponent<SimpleSprite>();
				if (theSprite != null && theSprite.renderer.material.mainTexture != null)
				{
					theSprite.IsHalfTexture = true;
				}
			}
		}
        EZCamera.Sort();

        GUIBehaviour g = alert.GetComponent<GUIBehaviour>();
        if (g != null)
        {
            g.Activation();
        }

        alert.transform.parent = transform;
        alert.Show(okHandle, closeHandle, text1, text2, title, ok, cancel);

    }

    private void OnClosePopup_BuyPoint()
    {
        Debug.Log("** OnClosePopup_BuyPoint");
    }

    #region Optimize

    public void ShowOptimizePresetPopup(params object[] param)
    {
        // One-shot ad flag: it is cleared and the show time recorded before the ad is requested,
        // so the next call skips the ad until something sets the flag again.
        if (GlobalData.Instance.ShowInmobiPreset == true)
        {
            GlobalData.Instance.ShowInmobiPreset = false;
            GlobalData.Instance.InmobiShowTime = System.DateTime.Now;
            SOLVETRA_AD_Helper.Instance.ShowAD(SOLVETRA_AD_Helper.eType.Inmobi);
        }
        GameObject prefab = Resources.Load(PREFABS_RESOURCE_PATH + "/" + m_strOptimizePresetPrefabName) as GameObject;

        GameObject instance = (GameObject)GameObject.Instantiate(prefab);

        List<GameObject> tempGUIChildList = new List<GameObject>();
        EZCamera.GetAllGUIObject(instance, ref tempGUIChildList);
        EZCamera.Rescale(ref tempGUIChildList);
		if (!GlobalData.IsHD())
		{
			for (int i = 0; i < tempGUIChildList.Count; ++i)
			{
				SimpleSprite theSprite = tempGUIChildList[i].GetComponent<SimpleSprite>();
				if (theSprite != null && theSprite.renderer.material.mainTexture != null)
				{
					theSprite.IsHalfTexture = true;
				}
			}
		}
        GUI_OptimizePresetPopup popup = instance.GetComponent<GUI_OptimizePresetPopup>();
        // Rotation is applied before Init, with the same -90 and 90 degree mapping as the alerts.
        if (GlobalData.Instance.g_NativeOrientation == ScreenOrientation.LandscapeRight)
        {
            popup.Rotate(-90);
        }
        else if (GlobalData.Instance.g_NativeOrientation == ScreenOrientation.LandscapeLeft)
        {
            popup.Rotate(90);
        }
        popup.Init();
    }
    #endregion
    #region ClassUp

    /// <summary>
    /// Loads from a path outside NotePrefabs and skips the half-texture pass. The popup is placed
    /// at local z 100 with unit scale, rolled by the orientation angle, and activated before the
    /// params reach UpdateParam.
    /// </summary>
    public void ShowClassUpPopupNoItem(params object[] param)
    {
        GameObject classUpPopupPrefab = Resources.Load("_Prefabs/_POPUP/Popup_Alert_ClassUp_NoItem") as GameObject;
        GameObject classUpPopup = (GameObject)GameObject.Instantiate(classUpPopupPrefab);

        List<GameObject> tempGUIChildList = new List<GameObject>();
        EZCamera.GetAllGUIObject(classUpPopup, ref tempGUIChildList);
        EZCamera.Rescale(ref tempGUIChildList);

        Popup_Alert_ClassUp popup = classUpPopup.GetComponent<Popup_Alert_ClassUp>();
        popup.Init(OnClassUpClicked);
        popup.DisableBackground();

        Vector3 pos = Vector3.zero;
        pos.z = 100;

        classUpPopup.transform.localPosition = pos;
        Vector3 angle = Vector3.zero;
        angle.z = GlobalData.Instance.GetOrientationAngle();
        classUpPopup.transform.localEulerAngles = angle;
        classUpPopup.transform.localScale = Vector3.one;
        classUpPopup.SetActiveRecursively(true);

        popup.UpdateParam(param);
    }

    /// <summary>
    /// Shows only the head of m_listLevelUpReward. The handler is stored even when the list is
    /// empty; in that case nothing is shown and the handler is not called.
    /// </summary>
    public void ShowClassUpPopup(delegateOnCloseClassUp handler)
    {
        onCloseClassUpHandler = handler;

        if ( m_listLevelUpReward.Count == 0 )
        {
            return;
        }

        ClassUpInfo info = new ClassUpInfo();

        LevelUpReward reward = m_listLevelUpReward[0];

        // The numeric level is cast straight onto the enum, so level 3 becomes the CLASS_TYPE
        // member whose value is 3.
        info.classType = (GlobalEnum.CLASS_TYPE) reward.now_level;
        info.msg = GlobalData.GetString( StringDataEnum.UITEXT.LELVEL_UP_CONGRATULATION );
        info.reward = reward;

        // Calls the params overload with info as the single element, which UpdateParam receives.
        ShowClassUpPopup(info);
    }

    /// <summary>
    /// Same layout as ShowClassUpPopupNoItem but with the Popup_Alert_ClassUp prefab from
    /// NotePrefabs. Init wires the click back to OnClassUpClicked.
    /// </summary>
    public void ShowClassUpPopup(params object[] param)
    {
        GameObject classUpPopupPrefab = Resources.Load(PREFABS_RESOURCE_PATH + "/" + "Popup_Alert_ClassUp") as GameObject;
        GameObject classUpPopup = (GameObject)GameObject.Instantiate(classUpPopupPrefab);

        List<GameObject> tempGUIChildList = new List<GameObject>();
        EZCamera.GetAllGUIObject(classUpPopup, ref tempGUIChildList);
        EZCamera.Rescale(ref tempGUIChildList);

        Popup_Alert_ClassUp popup = classUpPopup.GetComponent<Popup_Alert_ClassUp>();
        popup.Init(OnClassUpClicked);
        popup.DisableBackground();

        Vector3 pos = Vector3.zero;
        pos.z = 100;

        classUpPopup.transform.localPosition = pos;
        Vector3 angle = Vector3.zero;
        angle.z = GlobalData.Instance.GetOrientationAngle();
        classUpPopup.transform.localEulerAngles = angle;
        classUpPopup.transform.localScale = Vector3.one;
        classUpPopup.SetActiveRecursively(true);

        popup.UpdateParam(param);
    }
    /// <summary>
    /// index is not read. The head reward is removed before the handler runs, so a handler that
    /// calls ShowClassUpPopup again sees the next reward at index 0.
    /// </summary>
    public void OnClassUpClicked(int index)
    {
        m_listLevelUpReward.RemoveAt(0);

        onCloseClassUpHandler();
    }

    #endregion
    /// <summary>
    /// Runs when the fade-out ends, or directly with null for GUI. It clears the play-state flag if
    /// connected, hides the gameplay manager, destroys the result view when leaving Result, frees
    /// assets and memory, and builds the next sub-scene.
    /// </summary>
    void OnFadeOutEnd(EZAnimation anim)
    {
        if (Network.Instance.is_Connected())
            Network.Instance.GameServer.bPlayState = false;

        m_BlockInput.active = false;
        m_bAnimation = false;
        m_gamePlayManager.gameObject.SetActiveRecursively(false);

        switch (m_prevScene)
        {
            case SubScene.Result:
                m_result.DeActive();
                // DestroyImmediate removes the result view within this call, before assets are
                // unloaded below.
                DestroyImmediate(m_result.gameObject, true);
                m_result = null;
                break;
        }

        // Unused assets and garbage are released before Active loads the next sub-scene's
        // resources.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        Active();
    }

    /// <summary>
    /// The order matters: m_prevScene must capture the old value before m_currentScene is
    /// overwritten, because OnFadeOutEnd reads both.
    /// </summary>
    public void LoadSubScene(SubScene scene)
    {
        m_prevScene = m_currentScene;
        m_currentScene = scene;

        DeActive();
    }

    /// <summary>
    /// For GUI there is no fade and the teardown runs at once. For other targets the overlay fades
    /// from alpha 0 to 1 over 0.5 seconds and input is blocked until OnFadeOutEnd.
    /// </summary>
    public void DeActive()
    {
        if (m_currentScene == SubScene.GUI)
        {
            OnFadeOutEnd(null);
        }
        else
        {
            m_bAnimation = true;

            m_BlockInput.active = true;
            // 씬을 로드하기전에 Fade-Out을 한다.
            AnimateFadeAlpha.Do(m_BlockInput.gameObject, EZAnimation.ANIM_MODE.FromTo, 0.0f, 1.0f, true, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.5f, 0f, null, OnFadeOutEnd);
        }
    }

    /// <summary>
    /// Decides demo play and chip use from coins, tickets and gems, copies the options into the
    /// gameplay manager, then initialises it and hands it the note, background and audio data.
    /// </summary>
    public void ActiveGamePlay()
    {
        m_gamePlayManager.LoadAudioResources();
        Debug.Log("ActiveGamePlay() - 1 - " + System.GC.GetTotalMemory(true));

        GlobalData data = GlobalData.Instance;

        NowPlayData playData = data.g_NowPlayData;
        Debug.Log("ActiveGamePlay() - 2 - " + System.GC.GetTotalMemory(true));

        // Remaining ticket time is the expiry minus the local time plus the stored server time
        // offset; a positive number of seconds means the ticket is still valid.
        TimeSpan time = NetworkData.Instance.TicketExpiredAt - DateTime.Now + NetworkData.Instance.TimeDifference;
        bool bTicket = (time.TotalSeconds > 0 ? true : false);
        time = NetworkData.Instance.FreeTicketAt - DateTime.Now + NetworkData.Instance.TimeDifference;
        bool bFreeTicket = (time.TotalSeconds > 0 ? true : false);

        // Demo play needs all three conditions. For example, 3 coins against a cost of 5 with both
        // tickets expired gives a demo with all chips cleared; an unexpired ticket or free ticket
        // gives a normal play.
        if (MNS.Singleton<NetworkData>.Instance.Coin < playData.GetCurrentMusicData().mMusicInfo.purchase_cash_cost && !bTicket && !bFreeTicket)
        {
            data.IsDemoPlay = true;
            data.ChipActiveSelected = GlobalEnum.CHIP.None;
            data.ChipPassiveSelected = GlobalEnum.CHIP.None;
            data.ChipPatternSelected = GlobalEnum.CHIP.None;
        }
        else
        {
            data.IsDemoPlay = false;
        }

        // Independently of demo play, chips are dropped when the gem balance is below the gem
        // count a chip needs.
        if (MNS.Singleton<NetworkData>.Instance.GEM < GlobalData.Instance.GemCountOfChip)
        {
            data.ChipActiveSelected = GlobalEnum.CHIP.None;
            data.ChipPassiveSelected = GlobalEnum.CHIP.None;
            data.ChipPatternSelected = GlobalEnum.CHIP.None;
        }


        m_gamePlayManager.gameObject.active = true;

        if (data != null)
        {
            m_gamePlayManager.m_gameDif = data.OptionDifficulty;
            m_gamePlayManager.m_nSpeed = data.OptionSpeed;
            m_gamePlayManager.m_keyCount = data.OptionKey;
            m_gamePlayManager.m_pattern = data.ChipPatternSelected;
            m_gamePlayManager.m_bDemo = data.IsDemoPlay;
        }


        // Only LandscapeLeft maps to landscape; any other display value, LandscapeRight included,
        // gives Portrait.
        if (GlobalData.Instance.CurrentDisplay == ScreenOrientation.LandscapeLeft)
        {
            m_gamePlayManager.m_Orientation = ScreenOrientation.LandscapeLeft;
        }
        else
        {
            m_gamePlayManager.m_Orientation = ScreenOrientation.Portrait;
        }


        Debug.Log("ActiveGamePlay() - 3 - " + System.GC.GetTotalMemory(true));
        // Init runs before the chip data and game data are set.
        m_gamePlayManager.Init();

        m_gamePlayManager.SetChipData(data.GetChipInfo(data.ChipActiveSelected), data.GetChipInfo(data.ChipPassiveSelected), data.GetChipInfo(data.ChipPatternSelected));

        // When note data is present it is handed over, then PlayClear is called and unused assets
        // and memory are released.
        if (playData.GetNoteData() != null)
        {
            Debug.Log(" playData.GetAudioClipData().Count " + playData.GetAudioClipData().Count.ToString());
            m_gamePlayManager.InitGameData(playData.GetNoteData(), playData.GetBackground(), playData.GetAudioClipData());
            playData.PlayClear();
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        Debug.Log("ActiveGamePlay() - 4 - " + System.GC.GetTotalMemory(true));
    }

    // Setting New Scene
    public void Active()
    {
        switch (m_currentScene)
        {
            case SubScene.GUI_RecipeList:
                GlobalData.Instance.g_SelectedMyInfo = GlobalEnum.MainMenus.MYINFO_Recipe;
                GlobalData.Instance.g_SelectedHome = GlobalEnum.HomeSub.MyInfo;
                GlobalData.Instance.g_ActiveContents = GlobalEnum.ContentsSub.MyInfo;

                m_gamePlayManager.UnloadResources();

                SOLVETRA_NativeViewHelper.Instance.ShowLoadingView();

                _ObroRelU_Application.Instance.LoadScene(GlobalEnum.LoadScene.GUI);
                break;

            case SubScene.GamePlay:
                // The play count is updated and all music stopped before the song is built. The
                // overlay then fades from 1 to 0 over 0.5 seconds, and OnFadeEnd starts the cost
                // check.
                UpdatePlayCount();
                PB_Audio.AllMusicStop();

                ActiveGamePlay();

                m_BlockInput.active = true;
                m_bAnimation = true;

                AnimateFadeAlpha.Do(m_BlockInput.gameObject, EZAnimation.ANIM_MODE.FromTo, 1.0f, 0.0f, true, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.5f, 0f, null, OnFadeEnd);

                break;

            case SubScene.Result:

                m_gamePlayManager.UnloadResources();

                // Group Play is playing
                if (GlobalData.Instance.g_NowPlayData.is_album_play &&
                    GlobalData.Instance.g_NowPlayData.HasNextMusic() &&
                    !GlobalData.Instance.g_NowPlayData.is_album_play_stop)
                {
                    _ObroRelU_Application.Instance.LoadScene(GlobalEnum.LoadScene.GUI);

                }
                else
                {
                    GameObject ResultPrefab = Resources.Load(PREFABS_RESOURCE_PATH + "/" + m_resultPrefab) as GameObject;
                    GameObject ResultObject = (GameObject)GameObject.Instantiate(ResultPrefab);
                    m_result = ResultObject.GetComponent<GameResultContents>();
                    if (GlobalData.Instance.g_NativeOrientation == ScreenOrientation.LandscapeRight)
                    {
                        // Under LandscapeRight the result view is turned 180 degrees around z.
                        m_result.transform.localEulerAngles = new Vector3(0, 0, -180);
                    }
                    m_result.transform.parent = this.transform;
                    // PreActive runs now, while the overlay still covers the screen; PostActive
                    // follows in OnFadeEnd once the fade has ended.
                    m_result.PreActive();



                    m_gamePlayManager.gameObject.SetActiveRecursively(false);

                    m_BlockInput.active = true;

                    AnimateFadeAlpha.Do(m_BlockInput.gameObject, EZAnimation.ANIM_MODE.FromTo, 1.0f, 0.0f, true, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.5f, 0f, null, OnFadeEnd);
                }
                break;

            case SubScene.GUI:
                m_gamePlayManager.UnloadResources();

                SOLVETRA_NativeViewHelper.Instance.ShowLoadingView();

                _ObroRelU_Application.Instance.LoadScene(GlobalEnum.LoadScene.GUI);
                break;
        }
    }

    // befor start play, check the contents of cost
    public IEnumerator SendPlayerGameStartCostCheck()
    {
        // The gate is waited on twice. First any pending request finishes. Then, if disconnected,
        // ConnectToServer sets the gate again and its timer clears it once connected. While
        // connected, the timer started below clears the gate on its first check.
        while (m_bWaitPacket)
        {
            yield return 0;
        }

        if (!Network.Instance.GameServer.Connected)
        {
            ConnectToServer();
        }

        while (m_bWaitPacket)
        {
            yield return 0;
        }
        m_bWaitPacket = true;

        StartCoroutine(StartNetworkWaitTimer(false));

        GlobalData data = GlobalData.Instance;
        NowPlayData playData = data.g_NowPlayData;

        if (playData != null)
        {
            C2G_ImprovePlayerGameStartCostCheck packet = new C2G_ImprovePlayerGameStartCostCheck();
            packet.album_idx = playData.album_idx;
            packet.music_idx = playData.GetCurrentMusicData().mMusicInfo.music_idx;
            packet.key_level_type = GlobalData.Instance.GetKeyLevelType();

            // Chips are sent by enum name, or a single space for None.
            packet.random = (GlobalData.Instance.ChipActiveSelected == GlobalEnum.CHIP.None ? " " : GlobalData.Instance.ChipActiveSelected.ToString());
            packet.item1 = (GlobalData.Instance.ChipPassiveSelected == GlobalEnum.CHIP.None ? " " : GlobalData.Instance.ChipPassiveSelected.ToString());
            packet.item2 = (GlobalData.Instance.ChipPatternSelected == GlobalEnum.CHIP.None ? " " : GlobalData.Instance.ChipPatternSelected.ToString());
            packet.isDemo = GlobalData.Instance.IsDemoPlay;

            packet.isLandscape = GlobalData.Instance.CurrentDisplay == ScreenOrientation.LandscapeLeft ? true : false;

            // The free chip is sent once and then reset to None, so it is not sent with a later
            // play.
            packet.free_chip_item = GlobalData.Instance.FreeChip.ToString();
            GlobalData.Instance.FreeChip = GlobalEnum.CHIP.None;

            Network.Instance.SendPacket(packet);
        }

        yield return 1;
    }

    /// <summary>
    /// Sends no wait timer of its own, so the gate set here is cleared by the ranking
    /// acknowledgement or by a timer already running. The coroutine ends right after the send.
    /// </summary>
    public IEnumerator SendRequestMusicRankingMyRanking(int albumIdx, int musicIndex)
    {
        while (m_bWaitPacket)
        {
            yield return 0;
        }

        if (!Network.Instance.GameServer.Connected)
        {
            ConnectToServer();
        }

        while (m_bWaitPacket)
        {
            yield return 0;
        }
        m_bWaitPacket = true;

        C2G_RequestMusicRankingMyRanking send = new C2G_RequestMusicRankingMyRanking();

        send.album_idx = albumIdx;
        send.key_level_type = GlobalData.Instance.GetKeyLevelType();
        send.music_idx = musicIndex;


        Network.Instance.GameServer.SendPacket(send);



    }

    public IEnumerator SendGamePlayResult()
    {
        while (m_bWaitPacket)
        {
            yield return 0;
        }

        if (!Network.Instance.GameServer.Connected)
        {
            ConnectToServer();
        }

        while (m_bWaitPacket)
        {
            yield return 0;
        }
        m_bWaitPacket = true;

        // The timer clears the gate as soon as it sees the game server connected.
        StartCoroutine(StartNetworkWaitTimer(true));

        PlayMusicData playData = GlobalData.Instance.g_NowPlayData.GetCurrentMusicData();

        C2G_SetGameplayResult packet = new C2G_SetGameplayResult();

        packet.user_idx = NetworkData.Instance.UserIndex;

        packet.album_idx = GlobalData.Instance.g_NowPlayData.album_idx;
        packet.music_idx = playData.mMusicInfo.music_idx;

        // Empty when no location callback has arrived yet.
        packet.WGS84_my_location = m_lbsResult;

        packet.key_level_type = GlobalData.Instance.GetKeyLevelType();

        packet.score = playData.m_nScoreBoard;
        // The short casts keep values up to 32767; larger counts wrap around.
        packet.total_note = (short)playData.total_note;
        packet.max_combo_count = (short)playData.max_combo_count;
        packet.excellent_count = (short)playData.excellent_count;
        packet.good_count = (short)playData.good_count;
        packet.miss_count = (short)playData.miss_count;
        // The byte cast keeps values 0 to 255. A larger level wraps around.
        packet.user_level = (byte)NetworkData.Instance.UserLevel;
        packet.music_level = playData.mMusicInfo.level;
        packet.elapsed_time = playData.elapsedTime;
        packet.music_time = playData.musicTime;
        packet.raisedResume_Count = playData.raisedResume_Count;

        string strChipName = string.Empty;
        // Each chip name passes through ChipSelectedForPacket, which may rewrite it, and is then
        // parsed into CHIP. Enum.Parse throws if the resulting name is not a CHIP member.
        strChipName = GlobalData.Instance.ChipActiveSelected.ToString();
        GlobalData.Instance.ChipSelectedForPacket(ref strChipName);
        packet.used_active = (CHIP)System.Enum.Parse(typeof(CHIP), strChipName);
        strChipName = GlobalData.Instance.ChipPassiveSelected.ToString();
        GlobalData.Instance.ChipSelectedForPacket(ref strChipName);
        packet.used_passive = (CHIP)System.Enum.Parse(typeof(CHIP), strChipName);
        strChipName = GlobalData.Instance.ChipPatternSelected.ToString();
        GlobalData.Instance.ChipSelectedForPacket(ref strChipName);
        packet.used_pattern = (CHIP)System.Enum.Parse(typeof(CHIP), strChipName);
        packet.isDemo = GlobalData.Instance.IsDemoPlay;
        packet.used_green_time = ChipInGameManager.Instance.TotalUsedResultAdapter;

        packet.used_active_time = ChipInGameManager.Instance.UsedActive;
        packet.used_passive_time = ChipInGameManager.Instance.UsedPassive;
        Debug.Log("_C2G_SetGameplayResult");
        Network.Instance.SendPacket( packet );
        yield return 1;
    }

    /// <summary>
    /// Clears the gate and passes the ranking to the result view.
    /// </summary>
    private void OnG2C_RequestMusicRankingMyRanking(G2C_RequestMusicRankingMyRankingAck packet)
    {
        m_bWaitPacket = false;

        m_result.OnG2C_RequestMusicRankingMyRanking(packet);
    }

    /// <summary>
    /// The server's gem count is checked again, and chips are cleared if it falls short. The four
    /// listed return codes show the disconnect alert; any other code starts the song with the BPM
    /// the server sent.
    /// </summary>
    void OnG2C_CostAck(G2C_PlayerGameStartCostCheckAck packet)
    {
        if (packet.gem < GlobalData.Instance.GemCountOfChip)
        {
            GlobalData.Instance.ChipActiveSelected = GlobalEnum.CHIP.None;
            GlobalData.Instance.ChipPassiveSelected = GlobalEnum.CHIP.None;
            GlobalData.Instance.ChipPatternSelected = GlobalEnum.CHIP.None;
        }
        m_bWaitPacket = false;

        switch (packet.return_code)
        {
            case 90001:
            case 90002:
            case 90003:
            case 90004:
                ShowAlertPopup(DisconnectAlertOK, null, GlobalData.GetString(StringDataEnum.Network.DISCONNECTED), string.Empty, "Server");

                break;
            default:
                m_gamePlayManager.Play(packet.music_bpm, MNS.Singleton<NetworkData>.Instance.isUseLifeGauge);
                break;
        }
    }

    /// <summary>
    /// The coin total from the server updates both coin fields before the result view gets the
    /// packet.
    /// </summary>
    public void OnG2C_SetGameplayResultAck(G2C_SetGameplayResultAck packet)
    {
        m_bWaitPacket = false;

        MNS.Singleton<NetworkData>.Instance.Coin = packet.now_coin;
        MNS.Singleton<NetworkData>.Instance.CoinRechargeAtNumCoin = packet.now_coin;

        m_result.OnG2C_SetGameplayResultAck(packet);
    }

    public void OnG2C_SetMyAlbumGameplayResultAck(G2C_SetMyAlbumGameplayResultAck packet)
    {
        m_bWaitPacket = false;

        m_result.OnG2C_SetMyAlbumGameplayResultAck(packet);
    }

    /// <summary>
    /// Builds a one-song list from the packet. Fields the packet lacks are set to zero, false,
    /// today's date, or -1 for ranker_best_score. The list is saved as album index packet.album_idx
    /// starting at song 0 and flagged as random play; switching to GUI then loads the GUI scene at
    /// once.
    /// </summary>
    void OnG2C_RequestNewRandomPlayAck( G2C_RequestNewRandomPlayAck packet )
    {
        m_bWaitPacket = false;

        _GetMusicInfobyAlbumIDX info = new _GetMusicInfobyAlbumIDX();
        info.album_asset_idx = packet.album_asset_idx;
        info.created_at = DateTime.Today;
        info.grade = 0;
        info.is_hot = false;
        info.is_new = false;
        Debug.LogError("Music_Level: " + packet.music_level);
        info.level = packet.music_level;
        info.music_artist_name = packet.music_artist_name;
        info.music_artist_name_idx = 0;
        info.music_asset_idx = packet.music_asset_idx;
        info.music_idx = packet.music_idx;
        info.play_gem_cost = 0;
        info.popularity = 0;
        info.purchase_cash_cost = packet.purchase_cash_cost;
        info.purchase_type = 0;
        info.ranker_best_score = -1;
        info.title = packet.title;
        info.music_key = packet.music_key;
        
        List<_GetMusicInfobyAlbumIDX> musicList = new List<_GetMusicInfobyAlbumIDX>();
        musicList.Add( info );

        GlobalData.Instance.g_NowPlayData.Clear();
        GlobalData.Instance.g_NowPlayData.SavePlayData( musicList, 0, packet.album_idx );
        GlobalData.Instance.g_NowPlayData.is_play_random = true;

        O2Singleton<GUI_GamePlay>.Ptr.LoadSubScene( GUI_GamePlay.SubScene.GUI );
    }

    /// <summary>
    /// Polls every 0.1 seconds while the gate is set. A connected game server clears the gate and
    /// ends the loop. With no connection, the alert appears on the first poll after 15 seconds and
    /// the gate stays set. bInputBlock is not read.
    /// </summary>
    public IEnumerator StartNetworkWaitTimer(bool bInputBlock)
    {
        float fStartTime = Time.time;

        while (m_bWaitPacket)
        {
            Debug.Log("StartNetworkWaitTimer");
            if (Network.Instance.GameServer.Connected)
            {
                m_bWaitPacket = false;
                break;
            }

            if (Time.time - fStartTime > 15.0f)
            {
                ShowAlertPopup(DisconnectAlertOK, null, GlobalData.GetString(StringDataEnum.Network.DISCONNECTED), string.Empty, "Server");
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }

        yield return 1;
    }

    /// <summary>
    /// After the game server connects, the login call is chosen by the application identifier; a
    /// login-server connection does nothing here.
    /// </summary>
    private void OnServerConnected(MNS.ServerType server)
    {
        if (server == MNS.ServerType.GAME)
        {
            if(_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.com_cyrotix_o2jamu)
                Network.Instance.iOSLogin();
            else
                Network.Instance.Login();
        }
        else if (server == MNS.ServerType.LOGIN)
        {

        }
    }

    /// <summary>
    /// Set by ShowClassUpPopup(handler) and called by OnClassUpClicked after the head reward is
    /// removed.
    /// </summary>
    public delegateOnCloseClassUp onCloseClassUpHandler;
    public delegate void delegateOnCloseClassUp();

    /// <summary>
    /// Pending level-up rewards in display order; index 0 is the one shown.
    /// </summary>
    public List<LevelUpReward> m_listLevelUpReward = new List<LevelUpReward>();

    /// <summary>
    /// Unlike the other acknowledgements, this one leaves m_bWaitPacket unchanged. It passes the
    /// album list to the lazily created GUI_AddAlbum and re-enables the result view's main buttons.
    /// </summary>
    void OnG2C_RequestMyAlbumListAck(G2C_RequestMyAlbumListAck packet)
    {
        if (m_GUIAddAlbum == null)
        {
            m_GUIAddAlbum = new GUI_AddAlbum();
        }
        m_GUIAddAlbum.RequestMyAlbumListAck(packet);


        m_result.MainBtnEnable();
    }

    public void ShowAddAlbumPopup(List<GUI_AddAlbum.GUIAddAlbumData> _lstAlbumData, GUI_AddAlbum.delegateOnAddAlbumClick _delegateOnAddAlbumClick, out GUI_AddAlbum.delegateSetMyAlbumMusicListAck _delegateSetMyAlbumMusicListAck)
    {
        Debug.Log("ShowAddAlbumPopup");
        GameObject prefabAddAlbum = Resources.Load(PREFABS_RESOURCE_PATH + "/" + m_strAddAlbumPrefabName) as GameObject;
        GameObject instanceAddAlbum = (GameObject)GameObject.Instantiate(prefabAddAlbum);

        List<GameObject> tempGUIChildList = new List<GameObject>();
        EZCamera.GetAllGUIObject(instanceAddAlbum, ref tempGUIChildList);
        EZCamera.Rescale(ref tempGUIChildList);
		if (!GlobalData.IsHD())
		{
			for (int i = 0; i < tempGUIChildList.Count; ++i)
			{
				SimpleSprite theSprite = tempGUIChildList[i].GetComponent<SimpleSprite>();
				if (theSprite != null && theSprite.renderer.material.mainTexture != null)
				{
					theSprite.IsHalfTexture = true;
				}
			}
		}

        PopupAddAlbum alert = instanceAddAlbum.GetComponent<PopupAddAlbum>();
        alert.gameObject.SetActiveRecursively(true);
        // The popup's ShowPopup fills the out delegate, which the caller receives back through
        // this method's out parameter.
        alert.ShowPopup(_lstAlbumData, _delegateOnAddAlbumClick, out _delegateSetMyAlbumMusicListAck);
        if (GlobalData.Instance.g_NativeOrientation == ScreenOrientation.LandscapeRight)
        {
            alert.Rotate(-90);
        }
        else if (GlobalData.Instance.g_NativeOrientation == ScreenOrientation.LandscapeLeft)
        {
            alert.Rotate(90);
        }
    }

    void OnG2C_SetMyAlbumMusicListAck(G2C_SetMyAlbumMusicListAck packet)
    {
        // Relies on m_GUIAddAlbum already having been created by the album-list acknowledgement.
        m_GUIAddAlbum.SetMyAlbumMusicListAck();
    }

    void OnG2C_AddNewMyAlbumAndAddMusicAck(G2C_AddNewMyAlbumAndAddMusicAck packet)
    {
        // Records that the player now owns an album, then finishes the same way as an ordinary
        // music-list update.
        if (GlobalData.Instance.isExistMyAlbum == false)
        {
            GlobalData.Instance.isExistMyAlbum = true;
        }
        m_GUIAddAlbum.SetMyAlbumMusicListAck();
    }


    void OnG2C_PlayerMissionSpotAck(G2C_PlayerMissionSpot packet)
    {
        // Mission step and forward count are stored on the play data before the result view
        // handles the packet.
        GlobalData.Instance.g_NowPlayData.mission_step = packet.player_step;
        GlobalData.Instance.g_NowPlayData.mission_forward = packet.forward_count;
        m_result.OnG2C_PlayerMissionSpotAck(packet);
    }

    /// <summary>
    /// Static helper that does not use this instance. It loads the result prefab from a fixed path,
    /// parents it under rootObject, rescales and sorts the GUI, and returns the result component.
    /// </summary>
    public static GameResultContents LoadResultSingle(GameObject rootObject)
    {
        GameObject ResultPrefab = Resources.Load("NotePrefabs/ResultPrefab") as GameObject;
        GameObject ResultObject = (GameObject)GameObject.Instantiate(ResultPrefab);
        ResultObject.transform.parent = rootObject.transform;

        EZCamera.Rescale(ResultObject);
        EZCamera.Sort();

        return ResultObject.GetComponent<GameResultContents>();
    }

    /// <summary>
    /// Loads the result prefab, the same one as the single result.
    /// </summary>
    public static GameResultContents LoadResultAlbum(GameObject rootObject)
    {
        // Same path as LoadResultSingle, but loaded through GUI_Base.PrefabLoad instead of
        // Resources.Load.
        GameObject ResultPrefab = GUI_Base.PrefabLoad("NotePrefabs/ResultPrefab");
        GameObject ResultObject = (GameObject)GameObject.Instantiate(ResultPrefab);
        ResultObject.transform.parent = rootObject.transform;

        EZCamera.Rescale(ResultObject);
        EZCamera.Sort();

        return ResultObject.GetComponent<GameResultContents>();
    }

    /// <summary>
    /// Thin wrapper; Active calls it each time a song is about to start.
    /// </summary>
    private void UpdatePlayCount()
    {
        GlobalData.Instance.UpdatePlayCount();
    }

    /// <summary>
    /// Same build steps as ShowOptimizePresetPopup, without the ad step: load, rescale, halve
    /// textures on non-HD, rotate for landscape, then Init.
    /// </summary>
    public void ShowInduceFormalPopup()
    {
        GameObject prefab = Resources.Load(PREFABS_RESOURCE_PATH + "/" + m_InduceFormalPrefabName) as GameObject;

        GameObject instance = (GameObject)GameObject.Instantiate(prefab);

        List<GameObject> tempGUIChildList = new List<GameObject>();
        EZCamera.GetAllGUIObject(instance, ref tempGUIChildList);
        EZCamera.Rescale(ref tempGUIChildList);
		if (!GlobalData.IsHD())
		{
			for (int i = 0; i < tempGUIChildList.Count; ++i)
			{
				SimpleSprite theSprite = tempGUIChildList[i].GetComponent<SimpleSprite>();
				if (theSprite != null && theSprite.renderer.material.mainTexture != null)
				{
					theSprite.IsHalfTexture = true;
				}
			}
		}
        GUI_InduceFormalPopup popup = instance.GetComponent<GUI_InduceFormalPopup>();
        if (GlobalData.Instance.g_NativeOrientation == ScreenOrientation.LandscapeRight)
        {
            popup.Rotate(-90);
        }
        else if (GlobalData.Instance.g_NativeOrientation == ScreenOrientation.LandscapeLeft)
        {
            popup.Rotate(90);
        }
        popup.Init();
    }
}
