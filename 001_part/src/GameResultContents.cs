/*
 * Runs the post-game result screen. From the global play data it picks either a single-track panel
 * or an album panel, passes server acknowledgements to whichever one is showing, and turns the
 * Back, Retry, Random and Add Album handlers into ad handling, currency checks and sub-scene
 * loads. Enabling loads material textures and named audio clips, and disabling destroys or
 * releases them, so sound lookups only succeed between the two. PreActive orients the widgets,
 * starts the result music and disables every child button; OnResultAnimationEnd re-enables them
 * once a panel finishes animating. Retry and Random may show an ad first and re-run themselves
 * through OnCloseADFresca, with ShowAdFresca and pressedResultMenu as the shared state.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameResultContents : GUIBehaviour
{
    /// <summary>
    /// Folder prefix for the BytesImage loads in LoadMaterialTextures; a slash, each material's own
    /// name and, off HD, a "-half" suffix are appended to it.
    /// </summary>
    public static readonly string IMAGE_RESOURCE_PATH = "NoteMaterialImages";
    public static readonly string GUI_IMAGE_RESOURCE_PATH = "_MaterialImages";
    /// <summary>
    /// Folder prefix for Resources.Load of every entry in m_AudioResourceNames.
    /// </summary>
    public static readonly string AUDIO_RESOURCE_PATH = "_Audio";

    /// <summary>
    /// Loaded on each enable; sounds are later found by the clip's name, so a name that fails to
    /// load leaves only a log line, and later plays of it pass null on.
    /// </summary>
    public string[] m_AudioResourceNames = new string[] {};
	public UIButton m_LBSBtn;
    public ResultSingle m_ResultSingle;
    public ResultAlbum m_ResultAlbum;
    public GameObject m_BG;
    public GameObject m_mainMenu_AddAlbum;
    public GameObject m_mainMenu_Random;
    public GameObject m_mainMenu_Retry;
    public GameObject m_subMenu;
    public Transform[] m_mainMenuBtn;
    public Transform[] m_subMenuBtn;
    public Material[] m_material;
    public GameObject m_backBtn;
    public Navigator m_navigator;
    public bool m_bDemoPopup = false;

    public string m_resultBGMName;
    public string m_Button1SoundName;
    public string m_Button2SoundName;
    public string m_SlideSoundName;

    public ResultStampList m_stampList;

    /// <summary>
    /// Clips loaded since the last enable; LoadAudioResources fills it and UnloadAudioResources
    /// empties it. FindAudioResource searches it from the front, so if two clips share a name the
    /// first one wins.
    /// </summary>
    List<AudioClip> mAudioResourceList = new List<AudioClip>();

    /// <summary>
    /// Records which result action is waiting on an ad; OnCloseADFresca replays it, and the action
    /// sets it back to None once it actually runs.
    /// </summary>
    enum eResultMenu
    {
        None        =   0,
        Back        =   1,
        Retry       =   2,
        RandomPlay  =   3
    }
    #region Singleton
    public bool isDemoPlay;
    private static GameResultContents _instance;
    #endregion

    /// <summary>
    /// True from the moment Retry or Random shows the ad until the replayed action finishes or
    /// DeActive runs; while it is true, button sounds and a second ad are skipped.
    /// </summary>
    private bool ShowAdFresca;
    private eResultMenu pressedResultMenu;

    /// <summary>
    /// Finds the scene's instance on first use and caches it; if there is none, the error is
    /// logged, null is returned, and the search runs again on the next access.
    /// </summary>
    public static GameResultContents Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(GameResultContents)) as GameResultContents;
                if (_instance == null)
                    Debug.LogError("GameResultContents object not found!");
            }
            return _instance;
        }
    }

    protected override void DoAwake()
    {
        m_ResultSingle.gameObject.SetActiveRecursively(false);
        m_ResultAlbum.gameObject.SetActiveRecursively(false);
        m_stampList.gameObject.SetActiveRecursively(false);
        m_navigator.Hide(true);

        // Points the class-up alert's static navigator hook at this instance's navigator; a later
        // instance would overwrite it.
        Popup_Alert_ClassUp.delegateShowNavigator = ShowNavigatore;

        // Re-arms ShowInmobiPreset once a new calendar day has begun since InmobiShowTime. Both
        // times are formatted as yyyyMMdd digits and compared as numbers, so time of day is
        // ignored: any earlier day counts, but an earlier hour of today does not.
        if(GlobalData.Instance.ShowInmobiPreset == false)
        {
			DateTime dtBefore = GlobalData.Instance.InmobiShowTime;
			DateTime dtNow = DateTime.Now;

			uint nDay_btf = Convert.ToUInt32(string.Format("{0:yyyyMMdd}",dtBefore));
			uint nDay_now = Convert.ToUInt32(string.Format("{0:yyyyMMdd}",dtNow));

            if (nDay_btf < nDay_now)
            {
                GlobalData.Instance.ShowInmobiPreset = true;
            }
        }


        // Checked after the day test so that the server flag ADInmobi overrides a re-armed preset;
        // the ad is created only if both allow it.
        if (MNS.Singleton<NetworkData>.Instance.ADInmobi == false)
        {
            GlobalData.Instance.ShowInmobiPreset = false;
        }

        if (GlobalData.Instance.ShowInmobiPreset == true)
        {
            SOLVETRA_AD_Helper.Instance.CreateAD(SOLVETRA_AD_Helper.eType.Inmobi);
        }
    }

    void LoadMaterialTextures()
    {
        // Non-HD devices load the half-size variant; for a material named M the path becomes
        // NoteMaterialImages/M-half, and on HD it is NoteMaterialImages/M.
        string szImageValue = ( GlobalData.IsHD() == false ) ? "-half" : string.Empty;
        Debug.Log( "TEST : l - " + m_material.Length );
        for ( int i = 0; i < m_material.Length; i++ )
        {

            Texture2D texture = BytesImage.Load( IMAGE_RESOURCE_PATH + "/" + m_material[i].name + szImageValue );

            // A missing image is only logged; null is still assigned, leaving that material
            // without a texture.
            if ( texture == null )
            {
                Debug.LogError( "NULL" );
            }

            m_material[i].mainTexture = texture;
        }

        // Gathers the GUI objects under this screen so sprites can be flagged and then the whole
        // set rescaled.
        List<GameObject> mList = new List<GameObject>();
        EZCamera.GetAllGUIObject( this.gameObject, ref mList );
        if(GlobalData.IsHD() == false)
        {
            for(int i = 0; i < mList.Count; i++)
            {
                SimpleSprite tSprite = mList[i].GetComponent<SimpleSprite>();
                // Off HD only, and only for sprites whose material already has a texture; the
                // flags are set before EZCamera.Rescale runs over the same list.
                if(tSprite != null && tSprite.renderer.material.mainTexture != null)
                {
                    tSprite.IsHalfTexture = true;
                }
            }
        }
        EZCamera.Rescale(ref mList);

    }

    /// <summary>
    /// Undoes LoadMaterialTextures: each texture is destroyed and its reference cleared, so the
    /// next enable reloads them from disk.
    /// </summary>
    void UnLoadMaterialTextures()
    {

        Debug.Log( "!!!!!!!!!!!!!!!!!!! -UnLoadMaterialTextures" );

        for ( int i = 0; i < m_material.Length; i++ )
        {
            Destroy( m_material[i].mainTexture );

            m_material[i].mainTexture = null;
        }
    }

    /// <summary>
    /// Textures and clips are loaded before any widget is shown; the main menu then follows the
    /// album-or-single rule in SetMainMenuActive.
    /// </summary>
    protected override void DoOnEnable()
    {
        LoadMaterialTextures();
        LoadAudioResources();
        m_BG.SetActiveRecursively(true);
        SetMainMenuActive(true);
        m_subMenu.SetActiveRecursively(true);
    }

    /// <summary>
    /// Stops all audio and drops clips and textures; unlike in DoOnEnable, m_BG and m_subMenu are
    /// null-checked here.
    /// </summary>
    protected override void DoOnDisable()
    {
        UnLoadMaterialTextures();
        UnloadAudioResources();
        if (m_BG != null)
            m_BG.SetActiveRecursively(false);

        SetMainMenuActive(false);
        
        if (m_subMenu != null)
            m_subMenu.SetActiveRecursively(false);
    }
    
    public void DeActive()
    {
        // GetTotalMemory(true) forces a collection before measuring, so the two log lines bracket
        // UnloadUnusedAssets plus the explicit GC.Collect.
        Debug.Log (string.Format ("**** GUI Deactive GC : {0}",System.GC.GetTotalMemory (true)));

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        Debug.Log (string.Format ("**** GUI Deactive GC Finish : {0}",System.GC.GetTotalMemory (true)));

        // Reset so the next result screen starts without a pending ad.
        ShowAdFresca = false;
    }

    public void PreActive()
    {
        SOLVETRA_LBSHelper.Instance.GameEnd();

        m_bDemoPopup = false;
        // The result music loops without a fade; it can only be found if the clips were loaded by
        // an earlier enable.
        if(m_resultBGMName != null)
            PlayMusic(m_resultBGMName, true, PB_Audio.AudioFade.AF_NONE);

        Debug.Log("PreActive");
        Vector3 vOrientation;

        // Only the z Euler angle is replaced by the orientation angle, and x and y keep their
        // values; the sub-menu buttons and both result panels get the same treatment.
        foreach (Transform main in m_mainMenuBtn)
        {
            vOrientation = main.localEulerAngles;
            vOrientation.z = GlobalData.Instance.GetOrientationAngle();
            main.localEulerAngles = vOrientation;
        }

        foreach (Transform sub in m_subMenuBtn)
        {
            vOrientation = sub.localEulerAngles;
            vOrientation.z = GlobalData.Instance.GetOrientationAngle();
            sub.localEulerAngles = vOrientation;
        }

        vOrientation = m_ResultSingle.transform.localEulerAngles;
        vOrientation.z = GlobalData.Instance.GetOrientationAngle();
        m_ResultSingle.transform.localEulerAngles = vOrientation;

        vOrientation = m_ResultAlbum.transform.localEulerAngles;
        vOrientation.z = GlobalData.Instance.GetOrientationAngle();
        m_ResultAlbum.transform.localEulerAngles = vOrientation;

        // The leaderboard button is shown only when all three conditions hold: country code KR, an
        // application identifier other than the excluded one, and isOnLBS. Otherwise it is hidden.
        if (MNS.Singleton<NetworkData>.Instance.ownCountry == "KR" 
		    && _ObroRelU_Application.Instance.identifier != ApplicationIdentifier.com_cyrotix_o2jamu
		    && MNS.Singleton<NetworkData>.Instance.isOnLBS)
        {
            m_LBSBtn.gameObject.SetActiveRecursively(true);
        }
        else
        {
            m_LBSBtn.gameObject.SetActiveRecursively(false);
        }

        // Every child button starts out disabled; OnResultAnimationEnd re-enables them when the
        // panel's result animation ends.
        MainBtnDisable();
    }

    public void PostActive()
    {
        // Album plays give the album panel the album title and OnDetailClickedHandler; single
        // plays drive the single panel directly.
        if (GlobalData.Instance.g_NowPlayData.is_album_play)
        {
            m_ResultAlbum.OnClosedPopup = OnClosedPopup;
            m_ResultAlbum.OnResultAnimationEnd = OnResultAnimationEnd;

            m_ResultAlbum.Active(GlobalData.Instance.g_NowPlayData.album_title, false, OnDetailClickedHandler);
        }
        else
        {
            PlayMusicData playMusicData = GlobalData.Instance.g_NowPlayData.GetCurrentMusicData(false);
            // The result is sent only for real data. When GetCurrentMusicData returns null, a
            // PlayMusicData with fixed values is built so the panel still gets an object, and
            // nothing is sent.
            bool bSendResult = (playMusicData != null);
            
            if (playMusicData == null)
            {
                playMusicData = new PlayMusicData();
                playMusicData.excellent_count = 999;
                playMusicData.max_combo_count = 999;
                playMusicData.miss_count = 999;

                playMusicData.mMusicInfo = new _GetMusicInfobyAlbumIDX();
                playMusicData.mMusicInfo.album_asset_idx = "AAAA";
                playMusicData.mMusicInfo.grade = 100;
                playMusicData.mMusicInfo.is_hot = true;
                playMusicData.mMusicInfo.is_new = true;
                playMusicData.mMusicInfo.level = 10;
                playMusicData.mMusicInfo.music_artist_name = "IU (아이유)";
                playMusicData.mMusicInfo.music_artist_name_idx = 10;
                playMusicData.mMusicInfo.music_asset_idx = string.Empty;
                playMusicData.mMusicInfo.music_idx = 10;
                playMusicData.mMusicInfo.play_gem_cost = 10;
                playMusicData.mMusicInfo.popularity = 10;
                playMusicData.mMusicInfo.purchase_cash_cost = 10;
                playMusicData.mMusicInfo.purchase_type = 1;
                playMusicData.mMusicInfo.ranker_best_score = 9999;
                playMusicData.mMusicInfo.title = "좋은 날";
                playMusicData.score = 9991;
                playMusicData.total_note = 999;
                playMusicData.max_combo_count = 999;
                playMusicData.m_nScoreBoard = new ScoreBoard();
            }

            m_ResultSingle.OnClosedPopup = OnClosedPopup;
            m_ResultSingle.OnResultAnimationEnd = OnResultAnimationEnd;

            // PreActive, then Active, on the same data; OnDetailClickedHandler keeps the same
            // order.
            m_ResultSingle.PreActive(playMusicData);
            m_ResultSingle.Active(playMusicData);

            // Sent once the panel shows the play: the send also pumps the network, so the ack can be
            // handled before the send returns.
            if (bSendResult)
                StartCoroutine(GUI_GamePlay.Ptr.SendGamePlayResult());
            
        }
    }

    /// <summary>
    /// The album panel calls this when a track's detail is opened. The album panel slides out, the
    /// single panel shows that track and its ranking is requested; BackBtnDown reverses the slide.
    /// </summary>
    void OnDetailClickedHandler(PlayMusicData playMusicData, int reward_gem, byte grade, long exp)
    {
        PlaySound(m_SlideSoundName);

        m_ResultSingle.PreActive(playMusicData);
        m_ResultAlbum.ScreenInOut(false, true);

        // Grade, gem and experience are written before Active so the single panel shows the
        // album's values; exp is narrowed to int, so values above int.MaxValue wrap.
        playMusicData.mMusicInfo.grade = grade;
        m_ResultSingle.Gem = reward_gem;
        m_ResultSingle.Exp = (int)exp;
        m_ResultSingle.Active(playMusicData);

		// Requires the track info to be a _GetMusicInfobyMyAlbumIDX; any other runtime type throws
		// InvalidCastException here.
		_GetMusicInfobyMyAlbumIDX singlePlaySMusicInfo = (_GetMusicInfobyMyAlbumIDX)playMusicData.mMusicInfo;

		Debug.Log("data.album_idx - "+singlePlaySMusicInfo.album_idx);

		// The answer comes back through OnG2C_RequestMusicRankingMyRanking, which hands it to the
		// single panel.
		StartCoroutine (GUI_GamePlay.Ptr.SendRequestMusicRankingMyRanking(singlePlaySMusicInfo.album_idx, playMusicData.mMusicInfo.music_idx) );
    }

    public void OnG2C_PlayerMissionSpotAck(G2C_PlayerMissionSpot packet)
    {
        // Only SUCCESS and MISSION_CLEAR_NONE are passed on, routed by is_album_play; any other
        // return code is dropped without a message.
        if (packet.return_code == (int)G2C_PlayerMissionSpot.eReturnCode.SUCCESS || packet.return_code == (int)G2C_PlayerMissionSpot.eReturnCode.MISSION_CLEAR_NONE)
        {
            if (GlobalData.Instance.g_NowPlayData.is_album_play)
            {
                m_ResultAlbum.OnG2C_PlayerMissionSpotAck(packet);
            }
            else
            {
                m_ResultSingle.OnG2C_PlayerMissionSpotAck(packet);
            }

        }
    }

    public void OnG2C_RequestMusicRankingMyRanking(G2C_RequestMusicRankingMyRankingAck packet)
    {
		m_ResultSingle.OnRequestMusicRankingMyRankingAck(packet);
	}

    /// <summary>
    /// Acknowledges the single-play result whose send PostActive starts.
    /// </summary>
    public void OnG2C_SetGameplayResultAck(G2C_SetGameplayResultAck packet)
    {
        m_ResultSingle.OnSetGameplayResultAck(packet);
    }

    /// <summary>
    /// The album counterpart: the album panel refreshes from the acknowledgement.
    /// </summary>
    public void OnG2C_SetMyAlbumGameplayResultAck(G2C_SetMyAlbumGameplayResultAck packet)
    {
        m_ResultAlbum.UpdateResult(packet);
    }

    /// <summary>
    /// Runs when the ad shown by Retry or Random closes and replays the recorded action, which now
    /// sees ShowAdFresca as true and so skips both the ad and the button sound; with None recorded,
    /// nothing happens.
    /// </summary>
    private void OnCloseADFresca()
    {
        if (pressedResultMenu == eResultMenu.Back)
        {
            BackBtnDown();
        }
        else if (pressedResultMenu == eResultMenu.Retry)
        {
            RetryBtnDown();
        }
        else if (pressedResultMenu == eResultMenu.RandomPlay)
        {
            RandomBtnDown();
        }
    }

    private void BackBtnDown()
    {
        Debug.LogError("BackButton Down!!");
        SOLVETRA_AD_Helper.Instance.HideSCM();

        pressedResultMenu = eResultMenu.Back;

        if (ShowAdFresca == false)
        {
            PlaySound(m_Button2SoundName);
        }

        // In album play with the detail panel open, Back only closes the detail and slides the
        // album panel back in, and the screen stays.
        if (GlobalData.Instance.g_NowPlayData.is_album_play)
        {
            if (m_ResultSingle.IsOpen())
            {
                PlaySound(m_SlideSoundName);
                m_ResultSingle.Deactive(false);
                m_ResultAlbum.ScreenInOut(true, false);
                return;
            }
        }
        else
        {
            // In single play, leaving ends a random run.
            if (GlobalData.Instance.g_NowPlayData.is_play_random)
            {
                GlobalData.Instance.g_NowPlayData.is_play_random = false;
            }
        }

        if (MNS.Singleton<NetworkData>.Instance.ADPopcorn)
        {
            SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
        }

        // The close callback is cleared before CloseAD, so closing the ad here never replays an
        // action.
        if (MNS.Singleton<NetworkData>.Instance.ADFresca)
        {
            AD.OnCloseAdFresca = null;
            SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdFresca);
        }

        GlobalData.Instance.g_NowPlayData.PlayClear();

        // Tap 사운드가 남는 경우가 존재
        PB_Audio.AllMusicStop();

        // The ad state is cleared before the scene load, so nothing pending carries over.
        ShowAdFresca = false;
        pressedResultMenu = eResultMenu.None;
        GUI_GamePlay.Ptr.LoadSubScene(GUI_GamePlay.SubScene.GUI);
    }



    private void FacebookBtnDown()
    {
        PlaySound(m_Button1SoundName);

        if (GlobalData.Instance.g_NowPlayData.is_album_play)
        {
            m_ResultAlbum.SNSPost(true);
        }
        else
        {
            m_ResultSingle.SNSPost(true);
        }
    }

    private void LBSBtnDown()
    {
        SOLVETRA_LBSHelper.Instance.ShowLeaderBoard(MNS.Singleton<NetworkData>.Instance.UserNickname);
    }

    private void TwitterBtnDown()
    {
        PlaySound(m_Button1SoundName);

        if (GlobalData.Instance.g_NowPlayData.is_album_play)
        {
            m_ResultAlbum.SNSPost(false);
        }
        else
        {
            m_ResultSingle.SNSPost(false);
        }
    }

	/// <summary>
	/// Trace with ADFresca on in single play: the first tap plays the sound, shows the ad, sets
	/// ShowAdFresca and returns. When the ad closes, OnCloseADFresca calls this again, the ad
	/// branch is skipped, and the play reloads through the GamePlay sub-scene.
	/// </summary>
	private void RetryBtnDown()
	{
		MainBtnDisable();

		GlobalData gd = GlobalData.Instance;
		NowPlayData npd = gd.g_NowPlayData;

		// Too little Coin for the track's purchase_cash_cost and no ticket: the alert gets
		// BackBtnDown as its first callback and the retry stops here, with the buttons still
		// disabled.
		if (MNS.Singleton<NetworkData>.Instance.Coin < npd.GetCurrentMusicData(false).mMusicInfo.purchase_cash_cost && SOLVETRA_AdMob_Helper.Instance.isTicket == false)
		{


			GUI_GamePlay.Ptr.ShowAlertPopup(BackBtnDown, null, GlobalData.GetString(StringDataEnum.POPUPTEXT.ADCOLONY_POINT_SHORT), string.Empty, "Alert", string.Empty, string.Empty);
			return;
		}


		SOLVETRA_AdMob_Helper.Instance.isRetryPlay = true;

		GlobalData.Instance.g_NowPlayData.ClearPlayedMusicIndex();

		pressedResultMenu = eResultMenu.Retry;

		if (MNS.Singleton<NetworkData>.Instance.ADPopcorn)
		{
			SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
		}

		if (ShowAdFresca == false)
		{
			PlaySound(m_Button1SoundName);
		}

		// 앨범 플레이중에는 Fresca 광고 보이지 않게 함. (냄비-광고 어뷰징 방지 #26342)
		if (MNS.Singleton<NetworkData>.Instance.ADFresca && (ShowAdFresca == false) && (GlobalData.Instance.g_NowPlayData.is_album_play == false))
		{
			// Registered before ShowAD so the replay hook is in place whenever the ad closes.
			AD.OnCloseAdFresca = OnCloseADFresca;
			SOLVETRA_AD_Helper.Instance.ShowAD(SOLVETRA_AD_Helper.eType.AdFresca);
			ShowAdFresca = true;
			return;
		}
		else
		{
			if (MNS.Singleton<NetworkData>.Instance.ADPopcorn)
			{
				SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
			}

			if (MNS.Singleton<NetworkData>.Instance.ADFresca)
			{
				AD.OnCloseAdFresca = null;
				SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdFresca);
			}

			// Demo plays skip the gem check: album demos reset the play data and return to GUI,
			// and single demos go straight to GamePlay.
			if (GlobalData.Instance.IsDemoPlay)
			{
				Debug.LogError("데모데모");
				if (GlobalData.Instance.g_NowPlayData.is_album_play)
				{
					Debug.LogError("앨범데모");
					GlobalData.Instance.g_NowPlayData.PlayDataReset();

					GUI_GamePlay.Ptr.LoadSubScene(GUI_GamePlay.SubScene.GUI);
				}
				else
				{
					Debug.LogError("곡 재생");
					GUI_GamePlay.Ptr.LoadSubScene(GUI_GamePlay.SubScene.GamePlay);
				}
			}
			else if (MNS.Singleton<NetworkData>.Instance.GEM < GlobalData.Instance.GemCountOfChip)
			{
				// Not enough gems for the selected chips: every chip selection is cleared, and the
				// alert offers Close, which re-enables the buttons, or PatterNoneOK, which clears
				// the chips again and retries. The ad state below is reset either way.
				GlobalData.Instance.ChipActiveSelected = GlobalEnum.CHIP.None;
				GlobalData.Instance.ChipPassiveSelected = GlobalEnum.CHIP.None;
				GlobalData.Instance.ChipPatternSelected = GlobalEnum.CHIP.None;

				GUI_GamePlay.Ptr.ShowAlertPopup(Close, PatterNoneOK,
					GlobalData.GetString(StringDataEnum.AlertMsg.GEM_NOT_ENOUGH),
					string.Empty,
					GlobalData.GetString(StringDataEnum.UITEXT.NOTIFICATION),
					string.Empty, string.Empty);
			}
			else if (GlobalData.Instance.g_NowPlayData.is_album_play)
			{
				// Album retries reset the play data and go back through the GUI sub-scene instead
				// of starting GamePlay directly.
				GlobalData.Instance.g_NowPlayData.PlayDataReset();

				GUI_GamePlay.Ptr.LoadSubScene(GUI_GamePlay.SubScene.GUI);
			}
			else
			{
				GUI_GamePlay.Ptr.LoadSubScene(GUI_GamePlay.SubScene.GamePlay);
			}

			ShowAdFresca = false;
			pressedResultMenu = eResultMenu.None;
		}
	}
	

    /// <summary>
    /// The gem alert's close: the buttons that RetryBtnDown disabled take input again.
    /// </summary>
    private void Close()
    {
        MainBtnEnable();
    }

    /// <summary>
    /// Retries with every chip selection cleared, the choice offered by the gem alert in
    /// RetryBtnDown.
    /// </summary>
    void PatterNoneOK()
    {
        GlobalData.Instance.ChipActiveSelected = GlobalEnum.CHIP.None;
        GlobalData.Instance.ChipPassiveSelected = GlobalEnum.CHIP.None;
        GlobalData.Instance.ChipPatternSelected = GlobalEnum.CHIP.None;

        RetryBtnDown();
    }

    /// <summary>
    /// Sets IsDemoPlay so that the retry takes the demo branch.
    /// </summary>
    void DemoPlayOK()
    {
        GlobalData.Instance.IsDemoPlay = true;
        RetryBtnDown();
    }

    /// <summary>
    /// Follows RetryBtnDown's coin check and ad replay, but the buttons are disabled only after the
    /// coin check passes.
    /// </summary>
    private void RandomBtnDown()
    {
        GlobalData gd = GlobalData.Instance;
        NowPlayData npd = gd.g_NowPlayData;
	
		if (MNS.Singleton<NetworkData>.Instance.Coin < npd.GetCurrentMusicData(false).mMusicInfo.purchase_cash_cost && SOLVETRA_AdMob_Helper.Instance.isTicket == false)
		{
			GUI_GamePlay.Ptr.ShowAlertPopup(BackBtnDown, null, GlobalData.GetString(StringDataEnum.POPUPTEXT.ADCOLONY_POINT_SHORT), string.Empty, "Alert", string.Empty, string.Empty);
			return;
		}


	    // 티켓 사용 시도 플래그
	    SOLVETRA_AdMob_Helper.Instance.randomPlay = true;

        MainBtnDisable();

        GlobalData.Instance.g_NowPlayData.ClearPlayedMusicIndex();

        pressedResultMenu = eResultMenu.RandomPlay;

        if(MNS.Singleton<NetworkData>.Instance.ADPopcorn)
        {
            SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
        }
        
        if (ShowAdFresca == false)
        {
            PlaySound(m_Button1SoundName);
        }

        // 앨범 플레이중에는 Fresca 광고 보이지 않게 함. (냄비-광고 어뷰징 방지 #26342)
        if (MNS.Singleton<NetworkData>.Instance.ADFresca && (ShowAdFresca == false) && (GlobalData.Instance.g_NowPlayData.is_album_play == false))
        {
            AD.OnCloseAdFresca = OnCloseADFresca;

            SOLVETRA_AD_Helper.Instance.ShowAD(SOLVETRA_AD_Helper.eType.AdFresca);

            ShowAdFresca = true;
            return;
        }
        else
        {
            if(MNS.Singleton<NetworkData>.Instance.ADPopcorn)
            {
                SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
            }

            if (MNS.Singleton<NetworkData>.Instance.ADFresca)
            {
                AD.OnCloseAdFresca = null;
                SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdFresca);
            }

            // Album: flags the album for random play and returns to GUI. Single: asks the game
            // server for a new random track, sending the last played index and the key level type;
            // no scene is loaded here.
            if (GlobalData.Instance.g_NowPlayData.is_album_play)
            {
                GlobalData.Instance.g_NowPlayData.is_album_play_random = true;
                GlobalData.Instance.g_NowPlayData.PlayDataReset();
                GUI_GamePlay.Ptr.LoadSubScene(GUI_GamePlay.SubScene.GUI);
            }
            else
            {
                C2G_RequestNewRandomPlay rnd = new C2G_RequestNewRandomPlay();
                rnd.last_played_music_idx = npd.GetCurrentMusicData(false).mMusicInfo.music_idx;
                rnd.key_level_type = gd.GetKeyLevelType();
                Network.Instance.GameServer.SendPacket(rnd);
            }

            ShowAdFresca = false;
            pressedResultMenu = eResultMenu.None;
        }
    }

    /// <summary>
    /// Asks the network for the album list and leaves the buttons disabled until MainBtnEnable
    /// runs.
    /// </summary>
    private void AddAlbumBtnDown()
    {
        PlaySound(m_Button1SoundName);

        C2G_RequestMyAlbumList packet = new C2G_RequestMyAlbumList();
        Network.Instance.SendPacket(packet);

        MainBtnDisable();
    }

    /// <summary>
    /// Sets every UIButton under this object, including the sub-menu and leaderboard buttons.
    /// GetComponentsInChildren skips inactive objects, so buttons hidden at that moment keep their
    /// state.
    /// </summary>
    private void MainBtnDisable()
    {
        UIButton[] btns = GetComponentsInChildren<UIButton>();

        foreach(UIButton btn in btns)
        {
            btn.SetControlState(UIButton.CONTROL_STATE.DISABLED);
        }
    }

    /// <summary>
    /// The counterpart of MainBtnDisable, with the same limit to active objects.
    /// </summary>
    public void MainBtnEnable()
    {
        UIButton[] btns = GetComponentsInChildren<UIButton>();

        foreach(UIButton btn in btns)
        {
            btn.SetControlState(UIButton.CONTROL_STATE.NORMAL);
        }
    }

    private void LoadAudioResources()
    {
        // Each name becomes _Audio/<name>; only clips that load are kept, and a failure is only
        // logged.
        for (int i = 0; i < m_AudioResourceNames.Length; ++i)
        {
            AudioClip targetSource = Resources.Load(AUDIO_RESOURCE_PATH + "/" + m_AudioResourceNames[i]) as AudioClip;
            if (targetSource != null)
            {
                mAudioResourceList.Add(targetSource);
                Debug.Log(m_AudioResourceNames[i] + "추가가 완료 되었습니다.");
            }
            else
            {
                Debug.Log("경로에 " + m_AudioResourceNames[i] + "추가를 실패 하였습니다.");
            }
        }
    }

    private void UnloadAudioResources()
    {
        // All audio is stopped first, so no looked-up clip is still playing when the list is
        // emptied.
        PB_Audio.AllMusicStop(true);

        for (int i = 0; i < mAudioResourceList.Count; ++i )
        {
            if (mAudioResourceList[i] != null)
            {
                mAudioResourceList[i] = null;
            }
        }
        mAudioResourceList.Clear();
    }

    /// <summary>
    /// Matches on AudioClip.name, not on the load path; it returns null when the clip was never
    /// loaded or a disable has cleared the list, and the PB_Audio calls below receive that null as
    /// is.
    /// </summary>
    private AudioClip FindAudioResource(string name)
    {
        foreach (AudioClip value in mAudioResourceList)
        {
            if (value.name == name)
            {
                return value;
            }
        }

        return null;
    }

    public void PlaySoundWithDontStop(string name)
    {
        Debug.Log ("PlaySound - " + name);
        PB_Audio.PlaySoundWithDontStop(FindAudioResource(name));
    }

	public void PlaySound(string name)
	{
		Debug.Log ("PlaySound - " + name);
		PB_Audio.PlayOneShotSound(FindAudioResource(name));
	}


    public void PlaySoundLoop(string name, float duration)
    {
        PB_Audio.PlaySoundLoop(FindAudioResource(name), duration);
    }

    public void PlayMusic(string name, bool isLoop, PB_Audio.AudioFade fade)
    {
        PB_Audio.PlayMusic(FindAudioResource(name), isLoop, fade);
    }

    /// <summary>
    /// The AddAlbum button is never shown in album play; Random and Retry follow _bActive, and any
    /// object that is not assigned is skipped.
    /// </summary>
    void SetMainMenuActive(bool _bActive)
    {
        if(m_mainMenu_Random != null)
            m_mainMenu_Random.SetActiveRecursively(_bActive);

        if(m_mainMenu_Retry != null)
            m_mainMenu_Retry.SetActiveRecursively(_bActive);

        if (GlobalData.Instance.g_NowPlayData.is_album_play)
        {
            if (m_mainMenu_AddAlbum != null) 
                m_mainMenu_AddAlbum.SetActiveRecursively(false);
        }
        else
        {
            if (m_mainMenu_AddAlbum != null) 
                m_mainMenu_AddAlbum.SetActiveRecursively(_bActive);
        }
	}

    /// <summary>
    /// Starts the chosen panel's word-collect reward animation with the given counts and no
    /// completion callback.
    /// </summary>
    public void testWordCollect(int total , int forward, bool isAlbum)
    {
        if (isAlbum == false)
        {
            m_ResultSingle.m_PlayResultReward.WordCollectAnimationStart(total, forward, null);
        }
        else
        {
            m_ResultAlbum.m_PlayResultReward.WordCollectAnimationStart(total, forward, null);
        }
    }

    public void TestMissionClear(bool isAlbum)
    {
        if (isAlbum)
        {
            m_ResultAlbum.TestMissionClear(isAlbum);
        }
        else
        {
            m_ResultSingle.TestMissionClear(isAlbum);
        }
    }
    
    public void TestWordCollectEnd(bool isAlbum)
    {
        if (isAlbum)
        {
        }
        else
        {
            m_ResultSingle.TestMissionEnd(isAlbum);
        }
    }


    public void OnShopNaviPopupCancel()
    {
    }

    /// <summary>
    /// Points the global home and contents selections at Store, then loads the GUI sub-scene.
    /// </summary>
    public void OnShopNaviPopupOK()
    {
        GlobalData.Instance.g_SelectedStoreAtMusicSelect = false;
        GlobalData.Instance.g_SelectedHome = GlobalEnum.HomeSub.Store;
        GlobalData.Instance.g_ActiveContents = GlobalEnum.ContentsSub.Store;
        GUI_GamePlay.Ptr.LoadSubScene(GUI_GamePlay.SubScene.GUI);
    }

    public void OnClosedPopup(GlobalEnum.PopupType closedPopupType)
    {
    }

    /// <summary>
    /// Hooked into both panels in PostActive; it ends the button lockout that PreActive started.
    /// </summary>
    private void OnResultAnimationEnd()
    {
        MainBtnEnable();
    }

    /// <summary>
    /// Target of the static delegate assigned in DoAwake; the text goes to this screen's navigator.
    /// </summary>
    public void ShowNavigatore(string text)
    {
        m_navigator.Show(text);
    }
}
