/*
 * Runs the music-selection panel, which shows one track of mMusicList at a time, steps between
 * tracks with a flip animation, and starts play or opens the store. Navigation changes
 * mCurrentInfoIndex and calls UpdateMusicInfo to redraw the panel, and the detail view stays
 * hidden until onFlipAnimationEnded redraws it. Play and store both save the list and position as
 * SavedData for mOnMusicPlayHandler before handing off to GUI_Main. The coin balance and ticket
 * periods decide whether the demo icon and store button show. Rewarded-video callbacks report to
 * the server, and the end reply updates coins and refreshes that display.
 */
using System.Collections.Generic;
using PT_Json;
using UnityEngine;

public class MusicSelect : MusicSelectBase
{
    /// <summary>
    /// Static, so one handler is shared by every instance; it is invoked after a rewarded-video end
    /// reply has updated the coin count.
    /// </summary>
    public static RefreshmbUpdateDelegate OnRefreshmbUpdateDelegateHandler = null;

    public CashPanel m_PointGemPanel;

    public RankingPanel m_RankingPanel;

    public GameObject m_DetailInfo;

    public UIButton m_CloseBtn;

    public FT_Text m_ArtistText;

    public FT_Text m_LevelText;

    public FT_Text m_BestScoreText;

    public UIButton m_PrevBtn;

    public UIButton m_NextBtn;

    public UIButton m_PlayBtn;

    public UIButton m_StoreBtn;

    public UIButton m_AdpopcornBtn_L;

    public UIButton m_AdpopcornBtn_P;

    public UIButton m_AdMopBtn_L;

    public UIButton m_AdMopBtn_P;

    public FT_Text m_TitleText;

    public FT_Text m_PayCashText;

    public SimpleSprite m_PayCashFree;

    public SimpleSprite m_TicketImage;

    public PackedSprite m_CoinIcon;

    public PackedSprite m_grade;

    public PackedSprite m_DemoIcon;

    /// <summary>
    /// Set once play has been committed, so repeated taps cannot start loading twice; only
    /// OnLoadingCanceled clears it.
    /// </summary>
    private bool mBlockClicked;

    private bool m_isInit;

    /// <summary>
    /// Wires the buttons and ad callbacks and sets the initial visibility. The ad start, end and
    /// fail handlers are assigned to static fields on AdMob, so the instance that initializes last
    /// receives those callbacks.
    /// </summary>
    public override void Initialize()
    {
        mBlockClicked = false;

        m_CloseBtn.SetValueChangedDelegate(OnCloseClicked);
        m_PrevBtn.SetValueChangedDelegate(OnPrevClicked);
        m_NextBtn.SetValueChangedDelegate(OnNextClicked);
        m_PlayBtn.SetValueChangedDelegate(OnPlayClicked);
        m_StoreBtn.SetValueChangedDelegate(OnStoreClick);

        AdMob.OnAdMobStartResponseHandler = adColonyStart;
        AdMob.OnAdMobEndResponseHandler = adColonyEnd;
        AdMob.OnAdMobFailResponseHandler = adColonyFailResponseHandler;

        if (NetworkData.Instance.ADPopcorn)
        {
            // Only one orientation's variant of the ad button is shown and wired. In portrait on
            // iPhone the portrait variant stays hidden too.
            if (GlobalData.Instance.CurrentDisplay == ScreenOrientation.Landscape)
            {
                m_AdpopcornBtn_P.Hide(true);
                m_AdpopcornBtn_L.Hide(false);
                m_AdpopcornBtn_L.SetValueChangedDelegate(OnAdpopcornClick);
            }
            else
            {
                m_AdpopcornBtn_L.Hide(true);
                if (Application.platform == RuntimePlatform.IPhonePlayer && GlobalData.Instance.CurrentDisplay == ScreenOrientation.Portrait)
                {
                    m_AdpopcornBtn_P.Hide(true);
                }
                else
                {
                    m_AdpopcornBtn_P.Hide(false);
                    m_AdpopcornBtn_P.SetValueChangedDelegate(OnAdpopcornClick);
                }
            }
        }
        // The grade and demo icon start hidden, and UpdateMusicInfo turns them on when a track is
        // shown.
        m_grade.gameObject.active = false;
        m_DemoIcon.Hide(true);

        m_StoreBtn.gameObject.SetActiveRecursively(false);

        // The panel's own root button also closes it, so a tap on the background closes as well as
        // the close button.
        gameObject.GetComponent<UIButton>().SetValueChangedDelegate(OnCloseClicked);

        mbDefPosition = true;

        // The parent list is optional; when it is present, ranking entries can open a ranker's
        // detail through it.
        MusicListContents musiclistContents = transform.parent.GetComponent<MusicListContents>();
        if (musiclistContents != null)
            m_RankingPanel.OnDetailInfo = musiclistContents.DoMusicDetailInfoToRanker;
    }

    private void OnCloseClicked(IUIObject obj)
    {
        CloseSelectMusic();
    }

    private void OnPrevClicked(IUIObject obj)
    {
        // Moves back only while a previous track exists. The index changes and is redrawn at once,
        // then the panel spins +360 degrees on Y with spring easing over 0.5 s, and the details
        // stay hidden until the spin ends.
        if (mCurrentInfoIndex > 0)
        {
            PB_Audio.PlaySound(m_slideSoundName);
            --mCurrentInfoIndex;
            UpdateMusicInfo();
            AnimateRotation.Do(m_Panel,
                EZAnimation.ANIM_MODE.By,
                Vector3.zero,
                new Vector3(0, 360, 0),
                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring),
                0.5f,
                0f,
                null,
                onFlipAnimationEnded);

            m_DetailInfo.SetActiveRecursively(false);
        }
    }

    private void OnNextClicked(IUIObject obj)
    {
        // Moves to the next track and spins the other way (-360 degrees). UpdateMusicInfo ignores
        // an index outside the list, so nothing is drawn for it.
        if (mCurrentInfoIndex < mMusicList.Count)
        {
            PB_Audio.PlaySound(m_slideSoundName);
            ++mCurrentInfoIndex;
            UpdateMusicInfo();
            AnimateRotation.Do(m_Panel,
                EZAnimation.ANIM_MODE.By,
                Vector3.zero,
                new Vector3(0, -360, 0),
                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring),
                0.5f,
                0f,
                null,
                onFlipAnimationEnded);

            m_DetailInfo.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Popup-callback overload. When the chip-advice popup reports back, play is retried through
    /// the full checks of the main handler.
    /// </summary>
    private void OnPlayClicked(int btnIndex, PopupControl.Kind popupKind)
    {
        OnPlayClicked(null);
    }

    /// <summary>
    /// Validates the index and shows the chip-advice popup if it is flagged, then checks coins and
    /// gems. It then locks further taps, saves the selection for the play handler, clears the
    /// current play data and starts music loading with the whole list so the loader knows the
    /// position.
    /// </summary>
    private void OnPlayClicked(IUIObject obj)
    {
        if (mBlockClicked)
        {
            return;
        }

        if (mCurrentInfoIndex < 0 || mCurrentInfoIndex >= mMusicList.Count)
        {
            Debug.LogWarning("OnPlayClicked : invalid current music info index:" + mCurrentInfoIndex + " count:" + mMusicList.Count);
            return;
        }

        // Returns after opening the popup; play resumes only when the popup calls the overload
        // above.
        if (GlobalData.Instance.IsShowFreeChip == true)
        {
            PopupBackground popup = GUI_Main.Instance.Popup(PopupControl.Kind.ChipAdivce, new PopupControl.delegatePopupNotify(OnPlayClicked));
            popup.EnableBackgroundTranslate(true);
            return;
        }

        PB_Audio.PlaySound(m_startSoundName);

        MusicInfoData playMusicInfo = mMusicList[mCurrentInfoIndex];

        // With too few coins, a ticket period plays for free (demo play off); otherwise a rewarded
        // video is shown so coins can be refilled, and loading does not start.
        if (NetworkData.Instance.Coin < playMusicInfo.MusicInfo.purchase_cash_cost)
        {
            if (GUI_Main.Instance.IsTicketTime || GUI_Main.Instance.IsEventTicketTime)
            {
                Debug.Log("!@#(!@*#$!(@$*!@(*$!(*@$(!*$(!*@$!");
                GlobalData.Instance.IsDemoPlay = false;
            }
            else
            {
                SOLVETRA_AdMob_Helper.Instance.showAdVideoBannerTypeTwo();
                return;
            }
        }

        // Without enough gems for chips, every chip slot is cleared; otherwise demo play is
        // switched off.
        if (NetworkData.Instance.GEM < GlobalData.Instance.GemCountOfChip)
        {
            GlobalData.Instance.ChipActiveSelected = GlobalEnum.CHIP.None;
            GlobalData.Instance.ChipPassiveSelected = GlobalEnum.CHIP.None;
            GlobalData.Instance.ChipPatternSelected = GlobalEnum.CHIP.None;
        }
        else
        {
            GlobalData.Instance.IsDemoPlay = false;
        }

        mBlockClicked = true;

        // The loader gets the raw info of every track, not just the chosen one, along with the
        // album and the current index.
        List<_GetMusicInfobyAlbumIDX> requestList = new List<_GetMusicInfobyAlbumIDX>();
        for (int i = 0; i < mMusicList.Count; ++i)
            requestList.Add(mMusicList[i].MusicInfo);

        SavedData requestData = new SavedData();
        // GetRange(0, Count) makes a shallow copy of the list, so later edits to mMusicList do not
        // change the saved list, although the track objects are shared.
        requestData.mSavedMusicList = mMusicList.GetRange(0, mMusicList.Count);
        requestData.mSavedCurrentInfoIndex = mCurrentInfoIndex;
        requestData.mSavedAlbumIndex = mAlbumIndex;
        requestData.mSavedAnimPosition = mAnimPosition;
        requestData.bIsAlbum = m_bIsAlbum;
        requestData.nMusicIndex = m_nMusicIndex;

        // The play handler receives the saved state before loading begins, so that state is stored
        // even if loading is later cancelled.
        if (mOnMusicPlayHandler != null)
        {
            mOnMusicPlayHandler(requestData);
        }

        GlobalData.Instance.g_NowPlayData.Clear();

        GUI_Main.Instance.MusicLoadingActive(requestList,
                                            playMusicInfo.AlbumIndex,
                                            mCurrentInfoIndex,
                                            OnLoadingCanceled);

        // The ad panel is closed only when that ad feature is enabled, which matches the condition
        // that showed its button.
        if (NetworkData.Instance.ADPopcorn)
        {
            SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
        }
    }

    /// <summary>
    /// Opens the store from this screen. The flag records where the store was entered from, and the
    /// same SavedData snapshot as for play is handed to the play handler first.
    /// </summary>
    private void OnStoreClick(IUIObject _Obj)
    {
        GlobalData.Instance.g_SelectedStoreAtMusicSelect = true;

        List<_GetMusicInfobyAlbumIDX> requestList = new List<_GetMusicInfobyAlbumIDX>();
        for (int i = 0; i < mMusicList.Count; ++i)
            requestList.Add(mMusicList[i].MusicInfo);

        SavedData requestData = new SavedData();
        requestData.mSavedMusicList = mMusicList.GetRange(0, mMusicList.Count);
        requestData.mSavedCurrentInfoIndex = mCurrentInfoIndex;
        requestData.mSavedAlbumIndex = mAlbumIndex;
        requestData.mSavedAnimPosition = mAnimPosition;
        requestData.bIsAlbum = m_bIsAlbum;
        requestData.nMusicIndex = m_nMusicIndex;

        if (mOnMusicPlayHandler != null)
        {
            mOnMusicPlayHandler(requestData);
        }

        GUI_Main.Instance.ActiveStoreGUI(GlobalData.Instance.g_eSelectedStoreMainmenu, GlobalData.Instance.g_eSelectedStoreSubmenu);
    }

    /// <summary>
    /// Refuses a reward video once coins reach the recharge cap. For example, with a cap of 100 and
    /// 100 coins, an alert that shows the cap is displayed instead of the video.
    /// </summary>
    private void OnAdpopcornClick(IUIObject _obj)
    {
        if (NetworkData.Instance.recharge_max_coin <= NetworkData.Instance.Coin)
        {
            AlertData alertData = new AlertData(AlertData.AlertType.ALREADY_USE_DEVICE);
            alertData.Text1 = string.Format(GlobalData.GetString(StringDataEnum.POPUPTEXT.ADCOLONY_POINT_EXCEED), (int)NetworkData.Instance.recharge_max_coin);
            GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);

            return;
        }
        SOLVETRA_AdMob_Helper.Instance.showAdVideoBanner();
    }

    /// <summary>
    /// Only the exact string "fail" selects the load-failure text; any other message shows the
    /// limit text.
    /// </summary>
    public void adColonyFailResponseHandler(string msg)
    {
        AlertData alertData = new AlertData(AlertData.AlertType.ALREADY_USE_DEVICE);
        if (msg.Equals("fail"))
        {
            alertData.Text1 = GlobalData.GetString(StringDataEnum.POPUPTEXT.ADCOLONY_LOAD);
        }
        else
        {
            alertData.Text1 = GlobalData.GetString(StringDataEnum.POPUPTEXT.ADCOLONY_LIMITS);
        }
        GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);

    }

    #region Search
    private void OnSelect(IUIObject _obj)
    {
    }
    #endregion

    /// <summary>
    /// Called by the loader when loading is cancelled. It unlocks the play button and restarts the
    /// main background music.
    /// </summary>
    private void OnLoadingCanceled()
    {
        mBlockClicked = false;
        GUI_Main.Instance.PlayMainBGM(true);
    }

    /// <summary>
    /// An empty list closes the panel and calls closeHandler directly. Otherwise the view resets to
    /// the first track and plays the same flip as Next.
    /// </summary>
    public void RefreshSelectData(deleagteCloseClickedHandler closeHandler)
    {
        if (mMusicList.Count == 0)
        {
            Close();
            closeHandler();
        }
        else
        {
            mCurrentInfoIndex = 0;

            PB_Audio.PlaySound(m_slideSoundName);
            UpdateMusicInfo();
            AnimateRotation.Do(m_Panel,
                EZAnimation.ANIM_MODE.By,
                Vector3.zero,
                new Vector3(0, -360, 0),
                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring),
                0.5f,
                0f,
                null,
                onFlipAnimationEnded);

            m_DetailInfo.SetActiveRecursively(false);
        }
    }

    #region MusicSelectBase

    /// <summary>
    /// Opening a panel that is already open does nothing. Details stay hidden until ActiveDetail
    /// runs, and the cash panel gets UpdateInfoInCashPannel as its refresh callback.
    /// </summary>
    public override void Active(int albumIndex, Vector3 position, delegateRequestInfo requestHandler, deleagteCloseClickedHandler closeHandler, delegateOnMusicPlay playHandler, bool _bIsAlbum, int _nMusicIndex, bool bWaitMainMenuActive, bool bWaitSubMenuActive)
    {
        if (mIsOpen)
        {
            return;
        }

        base.Active(albumIndex, position, requestHandler, closeHandler, playHandler, _bIsAlbum, _nMusicIndex, bWaitMainMenuActive, bWaitSubMenuActive);
        m_DetailInfo.SetActiveRecursively(false);
        m_PointGemPanel.Active(UpdateInfoInCashPannel);

        Debug.Log("B");
    }

    /// <summary>
    /// Ends the loading indicator once data has arrived. With no tracks only the NOMUSIC title is
    /// shown, otherwise the details appear and are filled.
    /// </summary>
    public override void ActiveDetail()
    {
        m_LoadingDetailIndicator.StopAnim();
        m_LoadingDetailIndicator.gameObject.active = false;

        if (mMusicList.Count <= 0)
        {
            m_TitleText.SetText(GlobalData.GetString(StringDataEnum.UITEXT.NOMUSIC));
            m_TitleText.gameObject.active = true;
        }
        else
        {
            m_DetailInfo.SetActiveRecursively(true);

            UpdateMusicInfo();
        }
    }

    /// <summary>
    /// Redraws every detail for the current track. It returns silently when the index is outside
    /// the list, so callers may move the index first and call this afterwards.
    /// </summary>
    public override void UpdateMusicInfo()
    {
        if (mCurrentInfoIndex < 0 || mCurrentInfoIndex >= mMusicList.Count)
        {
            return;
        }

        // Single-track mode applies when not browsing an album and a music index is given. The
        // arrows are hidden and the index jumps to the entry whose music_idx matches; if none
        // matches, the index is left unchanged.
        if (!m_bIsAlbum && m_nMusicIndex != -1)
        {
            m_PrevBtn.gameObject.active = false;
            m_NextBtn.gameObject.active = false;
            int MusicCount = mMusicList.Count;
            for (int iIndex = 0; iIndex < MusicCount; ++iIndex)
            {
                if (mMusicList[iIndex].MusicInfo.music_idx == m_nMusicIndex)
                {
                    mCurrentInfoIndex = iIndex;
                    break;
                }
            }
        }
        else
        {
            // In album mode each arrow shows only when a neighbour exists. For example, with 3
            // tracks at index 0, only Next is shown.
            if (mMusicList.Count > 1)
            {
                m_PrevBtn.gameObject.active = (mCurrentInfoIndex - 1) >= 0;
                m_NextBtn.gameObject.active = (mCurrentInfoIndex + 1) < mMusicList.Count;
            }
            else
            {
                m_PrevBtn.gameObject.active = false;
                m_NextBtn.gameObject.active = false;
            }
        }
        MusicInfoData currentInfoData = mMusicList[mCurrentInfoIndex];

        // The demo icon and store button show only when coins are short of the track's cost and no
        // ticket period is running.
        if (NetworkData.Instance.Coin < currentInfoData.MusicInfo.purchase_cash_cost && !GUI_Main.Instance.IsTicketTime && !GUI_Main.Instance.IsEventTicketTime)
        {
            m_DemoIcon.Hide(false);
            m_StoreBtn.gameObject.SetActiveRecursively(true);
        }
        else
        {
            m_DemoIcon.Hide(true);
            m_StoreBtn.gameObject.SetActiveRecursively(false);
        }

        _GetMusicInfobyAlbumIDX musicInfo = currentInfoData.MusicInfo;

        m_ArtistText.SetText(musicInfo.music_artist_name);
        m_LevelText.SetText(musicInfo.level + "");
        m_TitleText.SetText(musicInfo.title);

        // These defaults show a coin price, and the branches below switch to the ticket image or
        // the free sprite.
        m_CoinIcon.gameObject.active = true;
        m_PayCashText.gameObject.active = true;
        m_PayCashFree.gameObject.active = false;
        m_TicketImage.gameObject.active = false;

        // A best score of 0 means no score yet, so both the score text and the grade show "-".
        if (musicInfo.ranker_best_score != 0)
        {
            m_BestScoreText.SetText(musicInfo.ranker_best_score.ToString());
        }
        else
        {
            m_BestScoreText.SetText("-");
        }

        if (musicInfo.purchase_cash_cost > 0)
        {
            if (GUI_Main.Instance.IsEventTicketTime || GUI_Main.Instance.IsTicketTime)
            {
                m_PayCashText.gameObject.active = false;
                m_PayCashFree.gameObject.active = false;
                m_CoinIcon.gameObject.active = false;
                m_TicketImage.gameObject.active = true;
            }
            else
            {
                m_PayCashText.SetText(PBX_Text.ConvertNumberTo3DigitComma(musicInfo.purchase_cash_cost));
            }
        }
        else
        {
            m_PayCashText.gameObject.active = false;
            m_PayCashFree.gameObject.active = true;
            m_CoinIcon.gameObject.active = false;
            m_TicketImage.gameObject.active = false;
        }
        m_grade.gameObject.active = true;
        if (musicInfo.ranker_best_score != 0)
        {
            m_grade.PlayAnim(GlobalData.Instance.GetRankTabel(musicInfo.grade));
        }
        else
        {
            m_grade.PlayAnim("-");
        }

        // For these purchase types the price is always replaced by "-". This runs after the cost
        // branches, so it overrides them, but it does not hide a ticket image that is already
        // shown.
        if (musicInfo.purchase_type == 6 || musicInfo.purchase_type == 7 || musicInfo.purchase_type == 5 || musicInfo.purchase_type == 8 || musicInfo.purchase_type == 9)
        {
            m_PayCashText.gameObject.active = true;
            m_PayCashText.SetText("-");
            m_CoinIcon.gameObject.active = false;
            m_PayCashFree.gameObject.active = false;
        }

        // The cash panel takes the fields in AddMusicInfo form. Its gem cost comes from
        // play_gem_cost and its sale cost from origin_purchase_cost.
        AddMusicInfo temp = new AddMusicInfo();
        temp.album_asset_idx = musicInfo.album_asset_idx;
        temp.music_idx = musicInfo.music_idx;
        temp.title = musicInfo.title;
        temp.purchase_gem_cost = musicInfo.play_gem_cost;
        temp.purchase_sale_gem_cost = musicInfo.origin_purchase_cost;
        temp.purchase_type = musicInfo.purchase_type;

        m_PointGemPanel.UpdatePurchaseType(temp, OnStoreClick);

        m_RankingPanel.UpdateInfo(musicInfo);
        // Ranking is refreshed, then the track image download is started.
        DownloadImage();
    }

    /// <summary>
    /// Returns the first entry with the given music_idx, skips entries without info, and returns
    /// null when nothing matches.
    /// </summary>
    private MusicInfoData FindMusicInfoData(int music_idx)
    {
        foreach (MusicInfoData data in mMusicList)
        {
            if (data.MusicInfo != null && data.MusicInfo.music_idx == music_idx)
                return data;
        }
        return null;
    }

    void OnDownloadProgress(int id, string key, DownloadData.DATA_TYPE type, float progress)
    {

    }

    protected void onCompleteImageLoad(Texture2D texture)
    {
    }

    /// <summary>
    /// Finishes a flip by showing the details again and redrawing them for the new index.
    /// </summary>
    protected void onFlipAnimationEnded(EZAnimation anim)
    {
        m_DetailInfo.SetActiveRecursively(true);
        UpdateMusicInfo();
    }

    #endregion MusicSelectBase

    /// <summary>
    /// Refreshes only the demo icon and store button after the coin count changes. Unlike
    /// UpdateMusicInfo, it compares coins with cost without checking ticket periods.
    /// </summary>
    private void UpdateInfoInCashPannel()
    {
        if (mCurrentInfoIndex < 0 || mCurrentInfoIndex >= mMusicList.Count)
        {
            return;
        }

        MusicInfoData currentInfoData = mMusicList[mCurrentInfoIndex];

        if (NetworkData.Instance.Coin < currentInfoData.MusicInfo.purchase_cash_cost)
        {
            m_DemoIcon.Hide(false);
            m_StoreBtn.gameObject.SetActiveRecursively(true);
        }
        else
        {
            m_DemoIcon.Hide(true);
            m_StoreBtn.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// After the base handling, return codes 90002 and 90003 stop here. Otherwise balances come
    /// from the packet, and the current track is marked as owned in place by remapping its type and
    /// zeroing its cost. The owner is then told through mOnPurchaseEnableHandler, and a thank-you
    /// popup follows.
    /// </summary>
    protected override void OnG2C_PurchaseMusicAck(G2C_PurchaseMusicAck packet)
    {
        base.OnG2C_PurchaseMusicAck(packet);

        if (packet.return_code == 90002 || packet.return_code == 90003)
        {
            return;
        }

        NetworkData.Instance.Coin = packet.now_coin;
        NetworkData.Instance.GEM = packet.now_gem;
        m_PointGemPanel.PurchaseMusicAck(packet);

        // Type 1 becomes 6 and type 2 becomes 7, and other types are kept. Types 6 and 7 are among
        // those UpdateMusicInfo shows with a "-" price.
        byte type = mMusicList[CurrentInfoIndex].MusicInfo.purchase_type;
        if (type == 1)
        {
            type = 6;
        }
        if (type == 2)
        {
            type = 7;
        }

        mMusicList[CurrentInfoIndex].MusicInfo.purchase_type = type;
        // With a cost of 0, later coin checks no longer show the demo icon for this track.
        mMusicList[CurrentInfoIndex].MusicInfo.purchase_cash_cost = 0;

        mOnPurchaseEnableHandler(mMusicList[CurrentInfoIndex].AlbumIndex, mMusicList[CurrentInfoIndex].MusicInfo.music_idx, type);

        m_PayCashText.SetText("-");
        m_CoinIcon.gameObject.active = false;
        m_DemoIcon.Hide(true);
        m_StoreBtn.gameObject.SetActiveRecursively(false);

        PopupBackground popup = GUI_Main.Instance.Popup(PopupControl.Kind.PurchaseAlert, new PopupControl.delegatePopupNotify(OnClickedPurchaseAlert));
        popup.UpdateParam(1, GlobalData.GetString(StringDataEnum.UITEXT.ALERT), mMusicList[CurrentInfoIndex].MusicInfo.title, GlobalData.GetString(StringDataEnum.StoreText.THANKYOU));
    }

    /// <summary>
    /// After the purchase alert, a guest login with ShowInduceFormal set gets a further prompt.
    /// </summary>
    void OnClickedPurchaseAlert(int _nIndex, PopupControl.Kind _eKind)
    {
        if (GlobalData.Instance.CurrentLoginType == GlobalEnum.LoginType.GuestLogin &&
            GlobalData.Instance.ShowInduceFormal)
        {
            GUI_Main.Instance.Popup(PopupControl.Kind.InduceFormal, null);
        }
    }

    /// <summary>
    /// The cash panel is deactivated only after the base close animation has finished.
    /// </summary>
    protected override void OnDeactiveAnimEnd(EZAnimation anim)
    {
        base.OnDeactiveAnimEnd(anim);
        m_PointGemPanel.DeActive();
    }

    /// <summary>
    /// Removes the banner whenever the panel is enabled. During a ticket period it also shows the
    /// remaining free time.
    /// </summary>
    private void OnEnable()
    {
        SOLVETRA_AdMob_Helper.Instance.removeBanner();
        // The event ticket shows its own remaining time, the paid ticket RemainTicketTime.
        if (GUI_Main.Instance.IsEventTicketTime || GUI_Main.Instance.IsTicketTime)
        {
            System.TimeSpan remaining = GUI_Main.Instance.IsEventTicketTime ? GUI_Main.Instance.EventTicketTime : GUI_Main.Instance.RemainTicketTime;
            // TotalDays is truncated, while Hours and Minutes are components. For example, 1 day 5
            // h 30 min gives 1, 5 and 30, and 12 h gives a day count of 0, so only hours and
            // minutes are shown.
            int remainingDay = (int)remaining.TotalDays;
            int remainingHour = remaining.Hours;
            int remainingMinute = remaining.Minutes;

            string sTime = string.Empty;

            if (remainingDay == 0)
            {
                sTime = remainingHour + GlobalData.GetString(StringDataEnum.UITEXT.HOURS) + remainingMinute + GlobalData.GetString(StringDataEnum.UITEXT.MINUTES);
            }
            else
            {
                sTime = remainingDay + GlobalData.GetString(StringDataEnum.UITEXT.DAY) + remainingHour + GlobalData.GetString(StringDataEnum.UITEXT.HOURS) + remainingMinute + GlobalData.GetString(StringDataEnum.UITEXT.MINUTES);
            }

            GUI_Main.Instance.ShowNavigator(string.Format(GlobalData.GetString(StringDataEnum.UITEXT.REMAINING_FREE_TIME), sTime));
        }
    }

    /// <summary>
    /// In landscape this shows and wires the landscape variant of the second ad button pair. In
    /// portrait it applies the same rules as Initialize to the first pair, and every variant it
    /// wires calls OnAdpopcornClick.
    /// </summary>
    public void AppearAdpopconAndAdMopButton()
    {
        if (GlobalData.Instance.CurrentDisplay == ScreenOrientation.Landscape)
        {
            m_AdMopBtn_P.Hide(true);
            m_AdMopBtn_L.Hide(false);
            m_AdMopBtn_L.SetValueChangedDelegate(OnAdpopcornClick);
        }
        else
        {
            m_AdpopcornBtn_L.Hide(true);

            if (Application.platform == RuntimePlatform.IPhonePlayer
                && GlobalData.Instance.CurrentDisplay == ScreenOrientation.Portrait)
            {
                m_AdpopcornBtn_P.Hide(true);
            }
            else
            {
                m_AdpopcornBtn_P.Hide(false);
                m_AdpopcornBtn_P.SetValueChangedDelegate(OnAdpopcornClick);
            }
        }
    }

    #region colony
    /// <summary>
    /// The reply handler is registered before the start packet is sent, so it is in place when the
    /// reply arrives.
    /// </summary>
    public void adColonyStart()
    {
        NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestWatchAdVideoStartAck>(new NetworkHandler.delegateOnReceivedPacket<G2C_RequestWatchAdVideoStartAck>(OnG2C_RequestWatchAdVideoStartAck));
        Network.Instance.SendPacket(new C2G_RequestWatchAdVideoStart());
    }

    public void OnG2C_RequestWatchAdVideoStartAck(G2C_RequestWatchAdVideoStartAck packet)
    {
        Debug.LogError("OnG2C_RequestWatchAdVideoStartAck");
    }

    /// <summary>
    /// Registers the end-reply handler before reporting that the video has ended.
    /// </summary>
    public void adColonyEnd()
    {
        NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestWatchAdVideoEndAck>(new NetworkHandler.delegateOnReceivedPacket<G2C_RequestWatchAdVideoEndAck>(OnG2C_RequestWatchAdVideoEndAck));
        Network.Instance.SendPacket(new C2G_RequestWatchAdVideoEnd());
    }

    /// <summary>
    /// The server's result becomes both the coin count and the recharge reference count. The demo
    /// and store display is then refreshed, and any static listener is notified.
    /// </summary>
    public void OnG2C_RequestWatchAdVideoEndAck(G2C_RequestWatchAdVideoEndAck packet)
    {
        NetworkData.Instance.Coin = packet.result_point;
        NetworkData.Instance.CoinRechargeAtNumCoin = packet.result_point;

        UpdateInfoInCashPannel();
        if (OnRefreshmbUpdateDelegateHandler != null)
        {
            OnRefreshmbUpdateDelegateHandler();
        }
    }
    #endregion
    /// <summary>
    /// Removes both video reply handlers and may show the landscape banner for the free list. Both
    /// steps run before the guards below, so they happen even when the menus are not done or the
    /// panel is already closed.
    /// </summary>
    private void CloseSelectMusic()
    {
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestWatchAdVideoStartAck>(new NetworkHandler.delegateOnReceivedPacket<G2C_RequestWatchAdVideoStartAck>(OnG2C_RequestWatchAdVideoStartAck));
        NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestWatchAdVideoEndAck>(new NetworkHandler.delegateOnReceivedPacket<G2C_RequestWatchAdVideoEndAck>(OnG2C_RequestWatchAdVideoEndAck));

        if (GlobalData.Instance.g_eRequestMusiclistBasicType == MUSIC_LIST_TYPE.FREE)
        {
            if (GlobalData.Instance.CurrentDisplay == ScreenOrientation.Landscape)
            {
                SOLVETRA_AdMob_Helper.Instance.ShowAdBanner();
            }
        }

        // The close animation and close handler run only once both menus have finished and the
        // panel is open.
        if (mMainMenuDone == false || mSubMenuDone == false)
        {
            return;
        }

        if (!mIsOpen)
        {
            return;
        }

        Close();
        PB_Audio.PlaySound(m_closeSoundName);
        if (mOnCloseClickedHandler != null)
        {
            mOnCloseClickedHandler();
        }
    }

    public delegate void RefreshmbUpdateDelegate();
}
