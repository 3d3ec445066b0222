/*
 * Drives the home screen. On enable it registers handlers for game-config, mission-info and
 * promotion replies, and PreActivation sends the config and mission requests that those handlers
 * answer. PreActivation disables the menu buttons, then re-enables them through the daily image
 * notice, a first-login alert, or directly. PostActivation refreshes the mission preview, hooks
 * the mission-change callback and chains the level-up reward and ladder popups. Mission state is
 * shared through flags on GlobalData.Mission: OnMissionDataChanged sets needMissionUpdateAction,
 * and the mission ack clears the flags and opens the refresh popup. The handlers and the callback
 * are dropped on disable and before deactivation.
 */
using UnityEngine;
using System;
using static GlobalEnum;
using MNS;

public class GUI_Home : GUIBehaviour
{
	/// <summary>
	/// Sound name played by PreDeactivation as the screen is left.
	/// </summary>
	public string			m_buttonFlipSound;
	/// <summary>
	/// Refreshed from cached mission data in PostActivation, and again each time a mission reply
	/// arrives.
	/// </summary>
	public MissionPreview				m_MissionPreview;	//o2j_mission#
	/// <summary>
	/// Shared popup opened when a mission reset or update flag is found; its OK handler is set to
	/// OnCloseRefreshMission each time it opens.
	/// </summary>
	public Popup_Alert_Mission			m_RefreshMission;

	/// <summary>
	/// Free point button shown by AppearFreePointButton when ownCountry equals "KR", and also
	/// revealed in PostActivation unless running on iPhone outside LandscapeLeft.
	/// </summary>
	public UIStateToggleBtn adpopcorn;
	/// <summary>
	/// Button shown instead by AppearFreePointButton for any other country value.
	/// </summary>
	public UIStateToggleBtn adMop;

	Vector2 adPopcornPosition = new Vector2(100,100);

	public override int GetGUIType() { return (int)GUIType.Home; }

	protected override void DoOnEnable()
	{
		// Each handler added here is removed with the same delegate in DoOnDisable; the two lists
		// must stay in step, or a handler would keep firing after the screen is gone.
		MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_RequestPromotionAck>(OnG2C_RequestPromotionAck);
		MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_GameConfigSettings>			(OnG2C_GameConfigSettings);
		MNS.Singleton<NetworkHandler>.Instance.Add_G2C_Handler<G2C_RequestMyMissionInfoAck>		(OnG2C_MyMissionInfoAck);	//o2j_mission#
	}

	private void OnG2C_MyMissionInfoAck(G2C_RequestMyMissionInfoAck packet)
	{
		// The handler stays until DoOnDisable, so a later mission request answered while this
		// screen is open is processed here too.
		GlobalData.Mission.UpdateWithMyMissionAck(packet);	//o2j_mission#
		// The preview reads GlobalData.Mission, so it must refresh after UpdateWithMyMissionAck
		// has applied the packet.
		m_MissionPreview.UpdateMission();

		//------------------------------------------------------------------------
		// 세션 만료시 미션 완료가 된 경우가 발생하는 오류수정
		//------------------------------------------------------------------------
		if (GlobalData.Mission.needMissionUpdateAction)
		{
			// Both flags are cleared before the popup opens, so the reset check in PostActivation
			// will not open it again for the same change.
			GlobalData.Mission.needMissionUpdateAction = false;
			GlobalData.Mission.needMissionResetAction = false;

			// The OK handler is set before Show so that closing the popup clears it and refreshes
			// the preview.
			m_RefreshMission.m_okHandle = OnCloseRefreshMission;
			m_RefreshMission.Show();
			Debug.Log("m_RefreshMission.Show()");
		}
	}

	void OnCloseRefreshMission()
	{
		// Cleared so a later close of this shared popup does not call back here unless the handler
		// is set again.
		m_RefreshMission.m_okHandle = null;
		m_MissionPreview.UpdateMission();
	}
	
	private void OnG2C_GameConfigSettings(G2C_GameConfigSettings packet)
	{
		// 시스템에서 돌려받은 국가코드를 여기에서 저장해 둔다.
		MNS.Singleton<NetworkData>.Instance.ownCountry = packet.ownCountry;
		MNS.Singleton<NetworkData>.Instance.isOnLBS = packet.isOnLBS;
		
		// The life gauge is on only when the packet enables it and UserLevel reaches the
		// visiable_level of the "LiteShield" shop entry. For example, level 5 against
		// visiable_level 7 gives false even if the packet says true.
		MNS.Singleton<NetworkData>.Instance.isUseLifeGauge = packet.isUseLifeGauge && MNS.Singleton<NetworkData>.Instance.UserLevel >= MNS.Singleton<NetworkData>.Instance.ShopGameMoneyDataList.Find( i => i.product_name.Equals("LiteShield") ).visiable_level;
		MNS.Singleton<NetworkData>.Instance.isWebPurchase = packet.isWebPurchase;
		MNS.Singleton<NetworkData>.Instance.alert_cycle_time = packet.review_interval;
		GlobalData.Instance.ReviewReward = packet.review_reward; 
		MNS.Singleton<NetworkData>.Instance.ADFresca = packet.isAddFresca;
		MNS.Singleton<NetworkData>.Instance.ADPopcorn = packet.isAddPopcorn;
		MNS.Singleton<NetworkData>.Instance.ADInmobi = packet.isInMobiUse;

		Debug.Log("**************** OnG2C_GameConfigSettings");

		// The ad flags are written just above, so anything that reads them during this init sees
		// this packet's values.
		AD.GetInstance().Init();

		// The reply comes after PostActivation: the free point button shows here when ads are on.
		if(MNS.Singleton<NetworkData>.Instance.ADPopcorn)
			AppearFreePointButton();
	}

	/// <summary>
	/// Popup callback that only blocks GUI input; OnValidNicknameAlertPopup passes it to the
	/// EditUserName popup.
	/// </summary>
	private void OnEditUserName(int btnIndex, PopupControl.Kind kind, params object[] data)
	{
		GUI_Main.Instance.BlockInput(true);
	}

	protected override void DoOnDisable() {
		MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_RequestPromotionAck>(OnG2C_RequestPromotionAck);
		MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_GameConfigSettings>		(OnG2C_GameConfigSettings);
		MNS.Singleton<NetworkHandler>.Instance.Remove_G2C_Handler<G2C_RequestMyMissionInfoAck>	(OnG2C_MyMissionInfoAck);	//o2j_mission#
		// Also drops the mission-change callback, so mission updates no longer reach this screen
		// after it is disabled.
		GlobalData.Mission.OnMissionDataChanged = null;		//o2j_mission#

		if(MNS.Singleton<NetworkData>.Instance.ADPopcorn)
			SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
	}

	protected override void PreActivation()
	{
		Debug.Log("PreActivation()");

		// Both requests are sent without waiting; their replies arrive later in
		// OnG2C_GameConfigSettings and OnG2C_MyMissionInfoAck.
		C2G_GameConfigSettings _packet = new C2G_GameConfigSettings();
		MNS.Singleton<Network>.Instance.SendPacket(_packet);
		
		C2G_RequestMyMissionInfo packet = new C2G_RequestMyMissionInfo();	//o2j_mission#
		MNS.Singleton<Network>.Instance.SendPacket(packet);

		// An account_flag of 2 becomes 3 each time home is entered; any other value is left
		// unchanged.
		if(MNS.Singleton<NetworkData>.Instance.account_flag == 2)
			MNS.Singleton<NetworkData>.Instance.account_flag = 3;
		
		GUI_Main.Instance.m_BackgroundScript.UpdateState() ;

		// Unloads whichever main-contents material set is not in use: the regular set when
		// m_bChristmas is on, the Christmas set otherwise.
		if ( GlobalData.Instance.m_bChristmas )
			O2Singleton<MaterialManager>.Ptr.UnLoad(SubMaterialType.MainContents, true);
		else
			O2Singleton<MaterialManager>.Ptr.UnLoad(SubMaterialType.Christmas_MainContents, true);

		// Menu buttons stay disabled while the image notice is pending and are re-enabled in
		// OnCloseImageNotice; if notifycation is null no notice opens and they are enabled at once.
		ButtonsEnable(false);
			
			// NoticeDate is compared with the day of the month, so a stored 14 opens the notice on
			// the 15th. The notice path is skipped whenever WasLogin is true.
			if( ( GlobalData.Instance.ShowHomeNotice || GlobalData.Instance.NoticeDate != DateTime.Today.Day ) && !GlobalData.Instance.WasLogin )
			{
				Debug.Log("GlobalData.Instance.ShowHomeNotice " + GlobalData.Instance.ShowHomeNotice);
				Debug.Log("GlobalData.Instance.NoticeDate " +  GlobalData.Instance.NoticeDate);
				// The close callback is assigned before notifycation is checked, so it stays set
				// even when no notice opens.
				GUI_Main.Instance.m_homeNotice.m_onCloseBtnDown = OnCloseImageNotice;
				if(GlobalData.Instance.notifycation !=null)
				{
					GUI_Main.Instance.m_homeNotice.Initialize(GlobalData.Instance.notifycation);
					GUI_Main.Instance.m_homeNotice.Active() ;
				}
				else
					ButtonsEnable(true);
			}

		else if ( GlobalData.Instance.WasLogin )
		{
			// The first-login alert formats the remaining free-ticket time into Text1.
			AlertData alertData = new AlertData(AlertData.AlertType.FIRST_LOGIN_REWARD);

			// 무료이용권 갯수
			alertData.Text1 = string.Format(alertData.Text1, TimeData.Instance.RemainingTime(MNS.Singleton<NetworkData>.Instance.FreeTicketAt));

			GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);
			// WasLogin is cleared here, so the alert shows once and later activations take the
			// notice check instead.
			GlobalData.Instance.WasLogin = false;

			ButtonsEnable(true);
		}
		else
			ButtonsEnable(true);

		//----------------------------------------------------------
		//리뷰 보상 팝업
		//----------------------------------------------------------
		if ( GlobalData.Instance.ShowReview == ReviewType.ProvidedPoint )
		{
			// ReviewReward is filled by the config reply, which is answered asynchronously, so
			// this popup uses whatever value GlobalData already holds.
			AlertData reviewAlertData = new AlertData(string.Empty,string.Format(GlobalData.GetString(StringDataEnum.AlertMsg.PROVIDED_POINT) ,GlobalData.Instance.ReviewReward), GlobalData.GetString(StringDataEnum.UITEXT.OK));
			GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, reviewAlertData);

			// Setting End stops this popup from appearing on later activations.
			GlobalData.Instance.ShowReview = ReviewType.End;
		}

		// The base call comes last, after the screen's own setup, whereas PostActivation calls its
		// base first.
		base.PreActivation();
	}

	private void OnCloseImageNotice()
	{
		Debug.Log ("********************** OnClosedBanner");
		// Cleared first so the shared notice widget does not call into this screen again after
		// this close.
		GUI_Main.Instance.m_homeNotice.m_onCloseBtnDown = null ;
		
		ShowNoticePopup() ;
		ButtonsEnable(true);
	}

	private void ShowNoticePopup()
	{
		string Email = string.Empty;
		
		// 공지 사항 얻어 오기
		if(NoticeData.Instance.GetNotice(ref Email ))
		{
			// GetNotice fills Email through ref and returns true when there is one; the address
			// becomes the alert's text.
			AlertData alertData = new AlertData(AlertData.AlertType.AlreadyExistsEmail);
			alertData.Text1 = Email;
			GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);
		}
	}

	private void OnSessionExpired()
	{
		Network.Instance.DisconnectTo(ServerType.Billing);
		GUI_Main.Instance.ActiveGUI(GUIType.Title, false);
	}

	protected override void PostActivation()
	{
		Debug.Log("PostActivation()");
		
		base.PostActivation();

		if(MNS.Singleton<NetworkData>.Instance.ADPopcorn)
		{
			Debug.Log ("********************** ShowPopiconWithScreenPosition");
						
			// On iPhone the button stays hidden unless the display is LandscapeLeft; on other
			// platforms it is always revealed while ADPopcorn is on.
			if(Application.platform == RuntimePlatform.IPhonePlayer &&  GlobalData.Instance.CurrentDisplay != ScreenOrientation.LandscapeLeft)
			{
				Debug.Log ("IPhone Portrait Not supported");
			}else
			{
				adpopcorn.Hide(false);
			}
		}

		//-------------------------------------------------------
		// 패킷일 받기 이전 MissionPreview에 미션정보일 초기화한다.
		//-------------------------------------------------------
		m_MissionPreview.UpdateMission();					//o2j_mission#

		// This reset flag can also be cleared by OnG2C_MyMissionInfoAck, so the popup is not
		// opened twice for one change.
		if (GlobalData.Mission.needMissionResetAction)
		{
			GlobalData.Mission.needMissionResetAction = false;

			m_RefreshMission.m_okHandle = OnCloseRefreshMission;
			m_RefreshMission.Show();
			Debug.Log("m_RefreshMission.Show();");
		}
		// Registered after the reset check; PreDeactivation and DoOnDisable set it back to null.
		GlobalData.Mission.OnMissionDataChanged = OnMissionDataChanged;

		// While the notice path is active, the reward and ladder popups are skipped; the buttons
		// are re-enabled here only when the Popcorn ad flag is on, otherwise PreActivation or
		// OnCloseImageNotice does it.
		if ( ( GlobalData.Instance.ShowHomeNotice == true || GlobalData.Instance.NoticeDate != System.DateTime.Today.Day ))
		{
			if(MNS.Singleton<NetworkData>.Instance.ADPopcorn)
			{
				ButtonsEnable(true);

				SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
			}
			return ;
		}
		else if(!CheckReward())
		{
			// The ladder check runs here only when no reward popup opened; otherwise
			// OnClickRewardPopup runs it after the last reward.
			CheckLader();
		}
		
		// Buttons are enabled even while a reward or ladder popup is open.
		ButtonsEnable(true);
		
	}
	/// <summary>
	/// Shows only the first pending reward; the reward popup's callback drops it and calls this
	/// again, so rewards show one at a time while the list is non-empty.
	/// </summary>
	bool CheckReward()
	{
		// An empty list returns false, so the caller moves on to CheckLader.
		if(NetworkData.Instance.levelUpRewardInfo.Count < 1)
			return false;
		
		ClassUpInfo info = new ClassUpInfo();
		LevelUpReward reward = NetworkData.Instance.levelUpRewardInfo[0];
		// now_level is cast straight to CLASS_TYPE, so its numbers must match that enum.
		info.classType = (GlobalEnum.CLASS_TYPE)reward.now_level;
		info.reward = reward;
		info.msg = string.Format(GlobalData.GetString(StringDataEnum.UITEXT.LELVEL_UP_LADER), info.classType.ToString());
		
		PopupBackground popup;
		// The NoItem variant is used only when both reward slots are Does_not_Exist; one real
		// reward selects the full popup.
		if(reward.reward1_Type == REWARD_TYPE.Does_not_Exist && reward.reward2_Type == REWARD_TYPE.Does_not_Exist)
		{
			popup = GUI_Main.Instance.Popup(PopupControl.Kind.ClassUp_Reward_NoItem, Vector3.zero, OnClickRewardPopup);
		}
		else
		{
			popup = GUI_Main.Instance.Popup(PopupControl.Kind.ClassUp_Reward, Vector3.zero, OnClickRewardPopup);
		}
		popup.EnableBackgroundTranslate(true);
		popup.UpdateParam(info);
		
		return true;
	}
	void OnClickRewardPopup(int btnIndex, PopupControl.Kind popupKind)
	{
		// Removes the reward just shown. CheckReward never removes entries itself, so without this
		// line the same reward would repeat.
		NetworkData.Instance.levelUpRewardInfo.RemoveAt(0);
		if(!CheckReward())
			CheckLader();
	}
	bool CheckLader()
	{
		// The flag is cleared after the popup opens, so each ladder level-up shows once; the
		// return value says whether it showed.
		if(MNS.Singleton<NetworkData>.Instance.UserLadderLevelUp)
		{
			ClassUpInfo info = new ClassUpInfo();
			// Uses the current UserLevel cast to CLASS_TYPE rather than a reward entry.
			info.classType = (GlobalEnum.CLASS_TYPE)MNS.Singleton<NetworkData>.Instance.UserLevel;
			info.msg = string.Format(GlobalData.GetString(StringDataEnum.UITEXT.LELVEL_UP_LADER), info.classType.ToString());
			PopupBackground popup = GUI_Main.Instance.Popup(PopupControl.Kind.ClassUp_Alert_Lader, Vector3.zero, null);
			popup.EnableBackgroundTranslate(true);
			popup.UpdateParam(info);
			MNS.Singleton<NetworkData>.Instance.UserLadderLevelUp = false;
			return true;
		}
		return false;
	}

	protected override void PreDeactivation()
	{
		
		if(MNS.Singleton<NetworkData>.Instance.ADPopcorn)
			SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);

        //--------------------------------------------------
        // GUI_Home 해제된 이후 미션정보에 대한 콜백을 해제한다.
        //--------------------------------------------------
        GlobalData.Mission.OnMissionDataChanged = null; //o2j_mission#
			
		PB_Audio.PlaySound(m_buttonFlipSound);
		
		base.PreDeactivation();
	}

	protected void ButtonsEnable(bool bEnable, bool all = true)
	{
		// Passing true includes inactive children, so hidden buttons also get the new state and
		// handler.
		HomeButton[] controls = base.gameObject.GetComponentsInChildren<HomeButton>(true);
		foreach(HomeButton button in controls)
		{
			// With all set to false, the button for the selected home menu keeps its state; every
			// call in this class passes all as true.
			if(!all && button.m_Menu == GlobalData.Instance.g_SelectedHome)
				continue;
			
			button.SetEnable(bEnable);
			// Plain assignment replaces the handler, so calling this repeatedly does not stack
			// callbacks.
			button.OnHomeSelect = OnHomeButtonSelect;
		}
	}
	protected virtual void OnHomeButtonSelect(HomeSub menu)
	{
		switch(menu)
		{
		// Promotion opens MainContents on MyInfo with the mission tab selected.
		case GlobalEnum.HomeSub.Promotion:

			GlobalData.Instance.g_SelectedHome = GlobalEnum.HomeSub.MyInfo;
			GlobalData.Instance.g_SelectedMyInfo = GlobalEnum.MainMenus.MYINFO_Mission;
			GUI_Main.Instance.ActiveGUI(GlobalEnum.GUIType.MainContents, false);
			break;
		
		case GlobalEnum.HomeSub.Notice:
			if(GlobalData.Instance.notifycation !=null)
			{
				GUI_Main.Instance.m_homeNotice.Initialize(GlobalData.Instance.notifycation);
				GUI_Main.Instance.m_homeNotice.m_onCloseBtnDown = OnCloseImageNotice;
				GUI_Main.Instance.m_homeNotice.Active();
			}
			if(MNS.Singleton<NetworkData>.Instance.ADPopcorn)
			{
				SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
			}
			
			// Ends with the buttons enabled; OnCloseImageNotice enables them again when the notice
			// closes.
			ButtonsEnable(false);
			ButtonsEnable(true);
			break;
		case GlobalEnum.HomeSub.UpdateIssue:
			
			if ( Application.systemLanguage == SystemLanguage.Korean )
			{
				Application.OpenURL("http://event.rhythmgame.example/analytics/option_web_url.php?mode=news");
			}else
			{
				Application.OpenURL("http://event.rhythmgame.example/analytics/option_web_url.php?mode=news");
			}
			break;
		case GlobalEnum.HomeSub.privacy:
			Application.OpenURL("http://policy.rhythmgame.example/policies/?lang=kr&type=privacy");
			break;
		// Android passes a MAC-address id, iPhone a keychain id, and other platforms only log.
		case GlobalEnum.HomeSub.AdMop:
			if(Application.platform == RuntimePlatform.Android)
			{
				SOLVETRA_IgawAdpopcorn_Helper.Instance.ShowAdpopcorn(SOLVETRA_System_Helper.Instance.GetMacAddress(), MNS.Singleton<NetworkData>.Instance.account_flag, MNS.Singleton<NetworkData>.Instance.UserNickname);
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				SOLVETRA_IgawAdpopcorn_Helper.Instance.ShowAdpopcorn(SOLVETRA_System_Helper.Instance.GetKeychainAddress(), MNS.Singleton<NetworkData>.Instance.account_flag, MNS.Singleton<NetworkData>.Instance.UserNickname);
			}
			else
			{
				Debug.Log("Editor");
			}
			break;
			
		case GlobalEnum.HomeSub.Adpopcorn:
			Debug.LogError("Click Adpopcorn!!");
			if(Application.platform == RuntimePlatform.Android)
			{
				SOLVETRA_IgawAdpopcorn_Helper.Instance.ShowAdpopcorn(SOLVETRA_System_Helper.Instance.GetMacAddress(), MNS.Singleton<NetworkData>.Instance.account_flag, MNS.Singleton<NetworkData>.Instance.UserNickname);
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				SOLVETRA_IgawAdpopcorn_Helper.Instance.ShowAdpopcorn(SOLVETRA_System_Helper.Instance.GetKeychainAddress(), MNS.Singleton<NetworkData>.Instance.account_flag, MNS.Singleton<NetworkData>.Instance.UserNickname);
			}
			else
			{
				Debug.Log("Editor");
			}
			break;
		// Any other menu becomes the selected home and opens MainContents; MyInfo is forced to its
		// account tab, the ad is closed and the buttons are disabled before the switch.
		default:
			Debug.Log("GUI_Main.Instance.ActiveGUI(GlobalEnum.GUIType.MainContents, false);");
			SOLVETRA_AD_Helper.Instance.CloseAD(SOLVETRA_AD_Helper.eType.AdPopcorn);
			
			
			GlobalData.Instance.g_SelectedHome = menu;
			if(GlobalData.Instance.g_SelectedHome == GlobalEnum.HomeSub.MyInfo)
				GlobalData.Instance.g_SelectedMyInfo = GlobalEnum.MainMenus.MYINFO_Account;
			
			GUI_Main.Instance.ActiveGUI(GlobalEnum.GUIType.MainContents, false);
			
			ButtonsEnable(false, true);
			
			break;
		}
	}

	private void OnValidNicknameAlertPopup(int btnIndex, PopupControl.Kind popupKind)
	{
		GUI_Main.Instance.PopupWithData(PopupControl.Kind.EditUserName, OnEditUserName);
	}

	/// <summary>
	/// The promotion reply is only logged.
	/// </summary>
	private void OnG2C_RequestPromotionAck(G2C_RequestPromotionAck packet)
	{
		Debug.Log("********************** OnG2C_RequestPromotionAck");
	}

	private void OnMissionDataChanged()
	{
		Debug.Log("OnMissionDataChanged");
		// The flag stays set in GlobalData.Mission until the next mission ack clears it.
		GlobalData.Mission.needMissionUpdateAction = true;
		Debug.LogWarning("GlobalData.Mission.needMissionUpdateAction = true;");
		// Asks for mission info again; OnG2C_MyMissionInfoAck acts on needMissionUpdateAction.
		C2G_RequestMyMissionInfo packet = new C2G_RequestMyMissionInfo();
		Network.Instance.SendPacket(packet);
	}
	
	void AppearFreePointButton()
	{
		// This is an exact string match: any other value, including null, shows adMop instead.
		if(MNS.Singleton<NetworkData>.Instance.ownCountry=="KR")
			adpopcorn.Hide(false);
		else
			adMop.Hide(false);
	}
}
