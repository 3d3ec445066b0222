/*
 * Runs the MyInfo screen's three tabs: account, inventory and missions. PreActive opens the tab
 * stored in g_SelectedMyInfo, hides every page and lets OpenMainMenu set the tab's sub menu
 * buttons. Once the sub menu has finished activating, OnSubMenuActivation selects the tab's first
 * page, and ShowPage shows it after hiding the one before. The bought songs and the missions
 * arrive as replies, heard only while the contents are enabled, and each reply redraws only when
 * its page is still the current one. mCurrentPage tracks the page shown, with None standing for
 * the missions page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The MyInfo contents: the account (profile, state, SNS), the inventory (the songs owned, each
/// opening the song card, and the music-pass times) and the missions. It opens on the tab chosen at
/// Home (g_SelectedMyInfo: the missions from Promotion, else the account).
/// </summary>
public class MyInfoContents : MenuContentsBase
{
	public MyAccountProfile	m_AccountProfile;
	public MyAccountState	m_AccountState;
	public MyAccountSNS		m_AccountSNS;

	// Inventory: the owned songs are the items of GUI_Main's inventory pool under this list.
	public GameObject		m_InventoryMusic;
	/// <summary>
	/// The song card shown in place of the inventory list when a song is tapped.
	/// </summary>
	public MusicSelect		m_MusicSelect;
	public GameObject		m_InventoryTicket;
	public FT_Text			m_TicketTime;
	public FT_Text			m_FreeTicketTime;

	public GameObject		m_Mission;
	public MissionPreview	m_MissionPreview;
	public GameObject		m_MissionList;

	/// <summary>
	/// The last bought-music reply. It is kept to redraw the list after the card closes and to
	/// build the card's song list.
	/// </summary>
	List<_GetMusicInfo>		mBoughtMusics	= new List<_GetMusicInfo>();
	/// <summary>
	/// PreActive resets this to None. Opening the Mission tab first therefore counts as the same
	/// page again: nothing is hidden, and the missions are still shown and requested.
	/// </summary>
	GlobalEnum.SubMenus		mCurrentPage	= GlobalEnum.SubMenus.None;

	/// <summary>
	/// The main menu buttons handed to the shared main menu, in this order.
	/// </summary>
	private readonly GlobalEnum.MainMenus[] MAIN_MENU_MYINFO =
	{
		GlobalEnum.MainMenus.MYINFO_Account,
		GlobalEnum.MainMenus.MYINFO_Inventory,
		GlobalEnum.MainMenus.MYINFO_Mission,
	};

	/// <summary>
	/// The account sub menu; OnSubMenuActivation opens its first entry, MYINFO_MyInfo.
	/// </summary>
	private readonly GlobalEnum.SubMenus[] SUB_MENU_ACCOUNT =
	{
		GlobalEnum.SubMenus.MYINFO_MyInfo,
		GlobalEnum.SubMenus.MYINFO_STATE,
		GlobalEnum.SubMenus.MYINFO_SNS,
	};

	/// <summary>
	/// The inventory sub menu; OnSubMenuActivation opens its first entry, INVENTORY_Music.
	/// </summary>
	private readonly GlobalEnum.SubMenus[] SUB_MENU_INVENTORY =
	{
		GlobalEnum.SubMenus.INVENTORY_Music,
		GlobalEnum.SubMenus.INVENTORY_Ticket,
	};

	protected override void DoOnEnable()
	{
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestBoughtMusicListAck>( OnBoughtMusicListAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMyMissionInfoAck>( OnMyMissionInfoAck );
	}

	/// <summary>
	/// While disabled, replies are dropped, so mBoughtMusics and the mission data are not updated
	/// by this screen then.
	/// </summary>
	protected override void DoOnDisable()
	{
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestBoughtMusicListAck>( OnBoughtMusicListAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMyMissionInfoAck>( OnMyMissionInfoAck );
	}

	protected override void ContentsInit()
	{
		mMainMenuInstance.ActiveMainMenu( this, MAIN_MENU_MYINFO );
		mSubMenuInstance.BackButtonState( false );

		m_AccountProfile.Init();
		m_AccountState.Init();
		m_AccountSNS.Init();
		m_MusicSelect.Initialize();
	}

	/// <summary>
	/// Every page starts hidden, then the tab opens on its first page.
	/// </summary>
	protected override void PreActive()
	{
		// For example, a stored MYINFO_Inventory is kept, while any value other than Inventory or
		// Mission opens the account tab.
		mCurrentMainMenu = GlobalData.Instance.g_SelectedMyInfo;
		if( mCurrentMainMenu != GlobalEnum.MainMenus.MYINFO_Inventory && mCurrentMainMenu != GlobalEnum.MainMenus.MYINFO_Mission )
			mCurrentMainMenu = GlobalEnum.MainMenus.MYINFO_Account;
		mCurrentPage = GlobalEnum.SubMenus.None;

		m_AccountProfile.gameObject.SetActiveRecursively( false );
		m_AccountState.gameObject.SetActiveRecursively( false );
		m_AccountSNS.gameObject.SetActiveRecursively( false );
		m_InventoryMusic.SetActiveRecursively( false );
		m_MusicSelect.gameObject.SetActiveRecursively( false );
		m_InventoryTicket.SetActiveRecursively( false );
		m_Mission.SetActiveRecursively( false );

		mMainMenuInstance.SelectMainMenuButton( true, mCurrentMainMenu );
		OpenMainMenu( mCurrentMainMenu );

		base.PreActive();
	}

	protected override void PostDeactive()
	{
		base.PostDeactive();
		// The pool belongs to GUI_Main. Its items stay under m_InventoryMusic unless HideList
		// moves them back.
		GUI_Main.Instance.m_InventoryMusicListPool.HideList();
		m_MusicSelect.gameObject.SetActiveRecursively( false );
	}

	public override void OnMainMenuActivation( bool bActive, bool isFinish )
	{
		base.OnMainMenuActivation( bActive, isFinish );
		if( bActive == true && isFinish == true )
			activeInternal();
	}

	/// <summary>
	/// A tab with sub menus opens on its first one.
	/// </summary>
	public override void OnSubMenuActivation( bool bActive, bool isFinish )
	{
		base.OnSubMenuActivation( bActive, isFinish );
		// Activation events that arrive while the contents are inactive do not open a page.
		if( bActive == false || isFinish == false || mIsActive == false )
			return;

		// The Mission tab has no sub menu here; OpenMainMenu shows its page directly.
		if( mCurrentMainMenu == GlobalEnum.MainMenus.MYINFO_Account )
			OnSubMenuSelected( GlobalEnum.SubMenus.MYINFO_MyInfo, true );
		else if( mCurrentMainMenu == GlobalEnum.MainMenus.MYINFO_Inventory )
			OnSubMenuSelected( GlobalEnum.SubMenus.INVENTORY_Music, true );
	}

	public override void OnMainMenuSelected( GlobalEnum.MainMenus selectedMenu, bool select )
	{
		base.OnMainMenuSelected( selectedMenu, select );
		// Tapping the tab already open, or a deselect, only keeps that tab's button selected.
		// Nothing is reopened and the stored tab is unchanged.
		if( mPrevMainMenu == selectedMenu || select == false )
		{
			mMainMenuInstance.SelectMainMenuButton( true, selectedMenu );
			return;
		}
		// Stored so the next time MyInfo opens, it starts on this tab.
		GlobalData.Instance.g_SelectedMyInfo = selectedMenu;
		OpenMainMenu( selectedMenu );
	}

	public override void OnSubMenuSelected( GlobalEnum.SubMenus selectedMenu, bool select )
	{
		base.OnSubMenuSelected( selectedMenu, select );
		mSubMenuInstance.SelectSubMenuButton( true, selectedMenu );
		ShowPage( selectedMenu );
	}

	void OpenMainMenu( GlobalEnum.MainMenus menu )
	{
		switch( menu )
		{
		case GlobalEnum.MainMenus.MYINFO_Account:
			mSubMenuInstance.ActiveSubMenu( this, SUB_MENU_ACCOUNT );
			break;
		case GlobalEnum.MainMenus.MYINFO_Inventory:
			mSubMenuInstance.ActiveSubMenu( this, SUB_MENU_INVENTORY );
			break;
		case GlobalEnum.MainMenus.MYINFO_Mission:
			// An empty array leaves the Mission tab without sub menu buttons.
			mSubMenuInstance.ActiveSubMenu( this, new GlobalEnum.SubMenus[0] );
			ShowPage( GlobalEnum.SubMenus.None );
			break;
		}
	}

	/// <summary>
	/// Hides the page shown and shows this one (None is the missions), with its data asked anew.
	/// The account panels slide; the same page again is only refreshed.
	/// </summary>
	void ShowPage( GlobalEnum.SubMenus page )
	{
		// The same page again skips both the hide and the slide-in but still reloads the page's
		// data.
		bool again = ( page == mCurrentPage );
		if( !again )
			HidePage( mCurrentPage );
		mCurrentPage = page;

		switch( page )
		{
		case GlobalEnum.SubMenus.MYINFO_MyInfo:
			if( !again ) m_AccountProfile.ScreenInOut( true, true, null );
			m_AccountProfile.UpdateData();
			m_AccountProfile.RefreshText();
			break;
		case GlobalEnum.SubMenus.MYINFO_STATE:
			if( !again ) m_AccountState.ScreenInOut( true, true, null );
			m_AccountState.UpdateData();
			break;
		case GlobalEnum.SubMenus.MYINFO_SNS:
			if( !again ) m_AccountSNS.ScreenInOut( true, true, null );
			m_AccountSNS.UpdateData();
			break;
		case GlobalEnum.SubMenus.INVENTORY_Music:
			m_InventoryMusic.SetActiveRecursively( true );
			// Only the first page of bought songs is requested. The list is drawn when
			// OnBoughtMusicListAck arrives.
			C2G_RequestBoughtMusicList packet = new C2G_RequestBoughtMusicList();
			packet.key_level_type = GlobalData.Instance.GetKeyLevelType();
			packet.page = 1;
			Network.Instance.SendPacket( packet );
			break;
		case GlobalEnum.SubMenus.INVENTORY_Ticket:
			m_InventoryTicket.SetActiveRecursively( true );
			// Both times are read from NetworkData at the moment the page is shown; the text does
			// not count down.
			m_TicketTime.SetText( GlobalData.GetString( StringDataEnum.UITEXT.REMAINING_TIME ) + " " + RemainText( NetworkData.Instance.TicketExpiredAt ) );
			m_FreeTicketTime.SetText( GlobalData.GetString( StringDataEnum.UITEXT.REMAINING_FREE_TIME ) + " " + RemainText( NetworkData.Instance.FreeTicketAt ) );
			break;
		case GlobalEnum.SubMenus.None:
			m_Mission.SetActiveRecursively( true );
			// Missions held from an earlier reply are drawn at once, then redrawn when the new
			// reply arrives.
			ShowMissions();
			Network.Instance.SendPacket( new C2G_RequestMyMissionInfo() );
			break;
		}
	}

	void HidePage( GlobalEnum.SubMenus page )
	{
		switch( page )
		{
		case GlobalEnum.SubMenus.MYINFO_MyInfo:		m_AccountProfile.ScreenInOut( false, true, null );	break;
		case GlobalEnum.SubMenus.MYINFO_STATE:		m_AccountState.ScreenInOut( false, true, null );	break;
		case GlobalEnum.SubMenus.MYINFO_SNS:		m_AccountSNS.ScreenInOut( false, true, null );		break;
		case GlobalEnum.SubMenus.INVENTORY_Music:
			GUI_Main.Instance.m_InventoryMusicListPool.HideList();
			m_InventoryMusic.SetActiveRecursively( false );
			m_MusicSelect.gameObject.SetActiveRecursively( false );
			break;
		case GlobalEnum.SubMenus.INVENTORY_Ticket:	m_InventoryTicket.SetActiveRecursively( false );	break;
		case GlobalEnum.SubMenus.None:				m_Mission.SetActiveRecursively( false );			break;
		}
	}

	/// <summary>
	/// The time left until the server time given, as GUI_Main counts it: days, hours and minutes,
	/// all 0 once it is past.
	/// </summary>
	static string RemainText( DateTime expiry )
	{
		// Moves the expiry onto the local clock, since TimeDifference is local minus server. For
		// example, with local 12:00, server 11:50 and expiry 13:00 server time: 13:00 - 12:00 +
		// 0:10 = 1 h 10 min left.
		TimeSpan remain = expiry - DateTime.Now + NetworkData.Instance.TimeDifference;
		if( remain.TotalSeconds < 0 )
			remain = TimeSpan.Zero;
		// Seconds are dropped and days carry whole 24-hour spans, so 1 day 2 h 30 min 59 s reads 1
		// day, 2 hours, 30 minutes.
		return string.Format( "{0} {1} {2} {3} {4} {5}", remain.Days, GlobalData.GetString( StringDataEnum.UITEXT.DAY ),
							  remain.Hours, GlobalData.GetString( StringDataEnum.UITEXT.HOURS ),
							  remain.Minutes, GlobalData.GetString( StringDataEnum.UITEXT.MINUTES ) );
	}

	void OnBoughtMusicListAck( G2C_RequestBoughtMusicListAck packet )
	{
		// Stored even when another page is shown, so it is ready when the music page opens again.
		mBoughtMusics = packet.musicList;
		if( mCurrentPage == GlobalEnum.SubMenus.INVENTORY_Music )
			GUI_Main.Instance.m_InventoryMusicListPool.ShowList( m_InventoryMusic.transform, mBoughtMusics, OnMusicClicked );
	}

	/// <summary>
	/// The song card on the song tapped alone (no paging), over the list, which comes back when the
	/// card is closed.
	/// </summary>
	void OnMusicClicked( int index )
	{
		// Built in the reply's order, the same order the pool used for its items, so the tapped
		// index picks the same song here. AlbumIndex is left at its default.
		List<MusicInfoData> songs = new List<MusicInfoData>();
		foreach( _GetMusicInfo info in mBoughtMusics )
		{
			MusicInfoData data = new MusicInfoData();
			data.MusicInfo = info;
			songs.Add( data );
		}
		GUI_Main.Instance.m_InventoryMusicListPool.HideList();
		// A null request handler means the card asks for no song list. The song's music_idx lets
		// SetMusicList land on it.
		m_MusicSelect.Active( 0, m_MusicSelect.transform.position, null, OnCardClosed, null, false, songs[ index ].MusicInfo.music_idx, false, false );
		// Called after Active because Active clears the card's song list.
		m_MusicSelect.SetMusicList( songs, index );
	}

	void OnCardClosed()
	{
		// When the user has already moved to another page, the list stays hidden.
		if( mCurrentPage == GlobalEnum.SubMenus.INVENTORY_Music )
			GUI_Main.Instance.m_InventoryMusicListPool.ShowList( m_InventoryMusic.transform, mBoughtMusics, OnMusicClicked );
	}

	void OnMyMissionInfoAck( G2C_RequestMyMissionInfoAck packet )
	{
		// The global mission data is updated even when the missions page is not shown.
		GlobalData.Mission.UpdateWithMyMissionAck( packet );
		if( mCurrentPage == GlobalEnum.SubMenus.None )
			ShowMissions();
	}

	/// <summary>
	/// The missions' state (cleared, or the time until they are renewed) and one line a mission,
	/// Mission0, Mission1, ... under the list: its description and its reward.
	/// </summary>
	void ShowMissions()
	{
		m_MissionPreview.UpdateMission();

		G2C_RequestMyMissionInfoAck info = GlobalData.Mission.MyMissionInfo;
		// With no reply yet, the list is treated as empty and every existing line is hidden.
		List<MyMissionInfo> missions = ( info != null && info.myMissionInfo != null ) ? info.myMissionInfo : new List<MyMissionInfo>();
		Transform list = m_MissionList.transform;
		// The loop runs to the larger of the two counts so that lines left from a longer earlier
		// list are hidden. For example, with 3 missions and 5 lines, Mission3 and Mission4 are
		// hidden.
		for( int i = 0; i < Mathf.Max( missions.Count, list.childCount ); ++i )
		{
			Transform line = list.Find( "Mission" + i );
			if( line == null )
			{
				// Lines are found by name, so a line created once is reused on later calls.
				line = new GameObject( "Mission" + i ).AddComponent<FT_Text>().transform;
				line.parent = list;
			}
			line.gameObject.active = ( i < missions.Count );
			if( i < missions.Count )
				line.GetComponent<FT_Text>().SetText( missions[ i ].reward_description + " : " + missions[ i ].reward_type + " " + missions[ i ].reward_value );
		}
	}
}
