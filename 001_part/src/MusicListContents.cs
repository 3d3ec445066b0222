/*
 * Runs the lobby's music list screen, where menu taps turn into server requests and the replies
 * turn into lists, song cards and popups. Each list sub menu sends a request packet, and the
 * matching reply handler passes the songs through ShowSongs into the shared music pool. Tapping a
 * song calls OpenCard, which swaps in the card's menus; OnCardClosed restores the list menus by
 * selecting the remembered list menu again. mCardOpen routes the shared my album list reply either
 * to the album list or to SetFavorite, and mMyAlbumIndex is 0-based while the server's my album
 * numbers start at 1. Reply handlers live only between DoOnEnable and DoOnDisable.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Music list screen ("Contents/MusicSelect"): the song lists by menu (all and filtered, sorted, my
/// albums, search), the song card (MusicSelect) opened on a tapped song with its own menus (favorite,
/// detail info, the play options), and the detail info of a song, which the card's ranking panel
/// also asks for.
/// </summary>
public class MusicListContents : MenuContentsBase
{
	/// <summary>
	/// Scene references for the list and the card; ContentsInit calls m_MusicSelect.Initialize and
	/// m_TextField.Init, so both must be set before the contents is activated.
	/// </summary>
	public MusicSelect			m_MusicSelect;
	public GameObject			m_MusicList;
	public FT_Text				m_ListTitle;
	public TextFieldControl		m_TextField;
	public FT_Text				m_OptionText;

	/// <summary>
	/// The detail panel that SELECTMUSIC_DetailInfo toggles; m_DetailText shows the loading text
	/// until OnMusicDetailInfoAck writes the full line.
	/// </summary>
	public GameObject			m_DetailInfo;
	public FT_Text				m_DetailText;
	public PlayInfoDetailItem	m_PlayInfoDetail;
	public PopularityDetailItem	m_PopularityDetail;

	/// <summary>
	/// The main menus of the list state; OnCardClosed reselects the remembered menu only if it is
	/// one of these.
	/// </summary>
	private readonly GlobalEnum.MainMenus[] MAIN_MENU_LIST =
	{
		GlobalEnum.MainMenus.MUSICLIST_MusicList,
		GlobalEnum.MainMenus.MUSICLIST_Sort,
		GlobalEnum.MainMenus.MUSICLIST_MyAlbum,
		GlobalEnum.MainMenus.MUSICLIST_Search,
	};

	/// <summary>
	/// The card's main menus; OnMainMenuSelected checks membership here to unselect the tapped
	/// button and keep the list menu current.
	/// </summary>
	private readonly GlobalEnum.MainMenus[] MAIN_MENU_SELECTMUSIC =
	{
		GlobalEnum.MainMenus.SELECTMUSIC_AddFavorite,
		GlobalEnum.MainMenus.SELECTMUSIC_DetailInfo,
		GlobalEnum.MainMenus.SELECTMUSIC_DelFavorite,
	};

	/// <summary>
	/// FILTER0 to FILTER2 are mapped by their offset from FILTER0 onto MUSIC_LIST_FILTER_TYPE
	/// counting from CLASSIC, so FILTER2 sends CLASSIC + 2; both enums must keep that order.
	/// </summary>
	private readonly GlobalEnum.SubMenus[] SUB_MENU_MUSICLIST =
	{
		GlobalEnum.SubMenus.MUSICLIST_All,
		GlobalEnum.SubMenus.FILTER0,
		GlobalEnum.SubMenus.FILTER1,
		GlobalEnum.SubMenus.FILTER2,
		GlobalEnum.SubMenus.MUSICLIST_SID,
	};

	/// <summary>
	/// Each sort sub menu selects one SORT_MUSIC_LIST_TYPE in OnSubMenuSelected and always asks for
	/// page 1 in ascending order.
	/// </summary>
	private readonly GlobalEnum.SubMenus[] SUB_MENU_SORT =
	{
		GlobalEnum.SubMenus.SORT_Difficuty,
		GlobalEnum.SubMenus.SORT_Title,
		GlobalEnum.SubMenus.SORT_Inventory,
	};

	private readonly GlobalEnum.SubMenus[] SUB_MENU_MYALBUM =
	{
		GlobalEnum.SubMenus.MYALBUM_List,
		GlobalEnum.SubMenus.MYALBUM_Edit,
		GlobalEnum.SubMenus.MYALBUM_Play,
	};

	/// <summary>
	/// The offset from SEARCH_Title is added to BY_MUSIC_TITLE, so SEARCH_Album gives
	/// BY_MUSIC_TITLE + 2; the two enums must stay in the same order.
	/// </summary>
	private readonly GlobalEnum.SubMenus[] SUB_MENU_SEARCH =
	{
		GlobalEnum.SubMenus.SEARCH_Title,
		GlobalEnum.SubMenus.SEARCH_Artist,
		GlobalEnum.SubMenus.SEARCH_Album,
	};

	/// <summary>
	/// The card's play options; each tap steps or opens a setting rather than selecting a list, so
	/// OnSubMenuSelected unselects these buttons again.
	/// </summary>
	private readonly GlobalEnum.SubMenus[] SUB_MENU_SELECTMUSIC =
	{
		GlobalEnum.SubMenus.KeySelect,
		GlobalEnum.SubMenus.DifficultySelect,
		GlobalEnum.SubMenus.SpeedSelect,
		GlobalEnum.SubMenus.ChipSelect,
	};

	// The pattern chips, in the order ChipSelect steps through them.
	private readonly GlobalEnum.CHIP[] PATTERN_CHIPS =
	{
		GlobalEnum.CHIP.None,
		GlobalEnum.CHIP.Mirror,
		GlobalEnum.CHIP.Random,
		GlobalEnum.CHIP.SuperRandom,
		GlobalEnum.CHIP.BigPattern,
	};

	/// <summary>
	/// The songs on screen, replaced by every ShowSongs call; OnSongClicked indexes it with the
	/// pool's index, MYALBUM_Play needs it non-empty, and OnPurchaseEnable edits its entries.
	/// </summary>
	List<_GetMusicInfobyAlbumIDX>	mSongs			= new List<_GetMusicInfobyAlbumIDX>();
	/// <summary>
	/// Null until the first my album list reply; OnMusicPlay checks for null before reading a
	/// title.
	/// </summary>
	List<_GetMyAlbumInfo>			mMyAlbums		= null;
	/// <summary>
	/// Sent to the server plus one, so the first album listed, index 0, is myalbum_idx 1.
	/// </summary>
	int								mMyAlbumIndex	= -1;		// the my album shown (0-based), -1 for none
	/// <summary>
	/// While true, a my album list reply goes to SetFavorite and a my album song list reply is
	/// dropped.
	/// </summary>
	bool							mCardOpen		= false;
	/// <summary>
	/// Copied into NowPlayData and into the saved card state in OnMusicPlay, and read back from
	/// there in PreActive.
	/// </summary>
	bool							mAlbumPlay		= false;		// the card plays its album
	/// <summary>
	/// Chosen by the search sub menu and sent only when the text field closes.
	/// </summary>
	KEYWORD_MUSIC_LIST_TYPE			mKeywordType	= KEYWORD_MUSIC_LIST_TYPE.BY_MUSIC_TITLE;
	/// <summary>
	/// Decides whether the closed text field renames the shown album or starts a search.
	/// </summary>
	bool							mEditTitle		= false;
	/// <summary>
	/// The add-or-remove choice and the song, kept across the my album list request that
	/// SetFavorite waits for.
	/// </summary>
	bool							mAddFavorite	= false;
	int								mFavoriteSong	= 0;

	/// <summary>
	/// Replaces the base, which only hid the back button, and also installs the list's main menus
	/// before PreActive picks one.
	/// </summary>
	protected override void ContentsInit()
	{
		mMainMenuInstance.ActiveMainMenu( this, MAIN_MENU_LIST );
		mSubMenuInstance.BackButtonState( false );

		m_MusicSelect.Initialize();
		// OnTextFieldShow is the only callback given, and it handles both the search keyword and a
		// new album title.
		m_TextField.Init( OnTextFieldShow, null );
	}

	/// <summary>
	/// Opens on the list of the Home tab chosen (my albums for MyAlbum), or on the card saved when
	/// a song was played or the store opened from it; back from a play, a random or the next album
	/// song starts loading at once.
	/// </summary>
	protected override void PreActive()
	{
		// Hides the card, detail panel and text field first, so the branch below starts from a
		// bare screen.
		mCardOpen = false;
		m_MusicSelect.gameObject.SetActiveRecursively( false );
		m_DetailInfo.SetActiveRecursively( false );
		m_TextField.gameObject.SetActiveRecursively( false );
		UpdateOptionText();

		// The saved card is taken once and cleared, so a later activation opens on the list
		// instead of reopening the same card.
		MusicSelectBase.SavedData saved = GlobalData.Instance.g_SavedMusicSelect;
		GlobalData.Instance.g_SavedMusicSelect = null;
		if( saved != null )
		{
			// Restored before OpenCard, so a song played again from the restored card keeps the
			// album play flag.
			mAlbumPlay = GlobalData.Instance.g_SavedMusicSelectAlbumPlay;
			OpenCard( saved.mSavedAlbumIndex, saved.bIsAlbum, saved.nMusicIndex, saved.mSavedMusicList, saved.mSavedCurrentInfoIndex );
		}
		else
		{
			mPrevMainMenu = GlobalEnum.MainMenus.None;
			// For example, a MyAlbum Home tab opens MUSICLIST_MyAlbum, whose default sub menu
			// requests the album list; any other tab opens the full list.
			OnMainMenuSelected( ( GlobalData.Instance.g_SelectedHome == GlobalEnum.HomeSub.MyAlbum ) ? GlobalEnum.MainMenus.MUSICLIST_MyAlbum : GlobalEnum.MainMenus.MUSICLIST_MusicList, true );
		}
		// Marks the contents active only after its menus and list are set up.
		activeInternal();

		NowPlayData playData = GlobalData.Instance.g_NowPlayData;
		// The random flag is cleared first so the random load starts once per return, not on every
		// activation.
		if( playData.is_play_random )
		{
			playData.is_play_random = false;
			GUI_Main.Instance.baseMusicLoadingRandom();
		}
		else if( playData.is_album_play && !playData.is_album_play_stop && playData.HasNextMusic() )
		{
			GUI_Main.Instance.baseMusicLoadingNext();
		}
	}

	/// <summary>
	/// Closes the card and the keyboard, so the next activation starts from the list state.
	/// </summary>
	protected override void PostDeactive()
	{
		base.PostDeactive();
		m_MusicSelect.DeActive();
		m_TextField.Close();
		mCardOpen = false;
	}

	/// <summary>
	/// Each handler added here has a matching removal in DoOnDisable, so the two lists must change
	/// together; replies that arrive while the object is disabled are not seen.
	/// </summary>
	protected override void DoOnEnable()
	{
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMusicListAck>( OnMusicListAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMusicListFilterAck>( OnMusicListFilterAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMusicListbySortAck>( OnMusicListbySortAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMusicListbyKeywordAck>( OnMusicListbyKeywordAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMyAlbumListAck>( OnMyAlbumListAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMyAlbumMusicListAck>( OnMyAlbumMusicListAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_SetMyAlbumNewTitleAck>( OnSetMyAlbumNewTitleAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_SetMyAlbumMusicListAck>( OnSetMyAlbumMusicListAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_AddNewMyAlbumAndAddMusicAck>( OnAddNewMyAlbumAndAddMusicAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMusicDetailInfoAck>( OnMusicDetailInfoAck );
	}

	protected override void DoOnDisable()
	{
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMusicListAck>( OnMusicListAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMusicListFilterAck>( OnMusicListFilterAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMusicListbySortAck>( OnMusicListbySortAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMusicListbyKeywordAck>( OnMusicListbyKeywordAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMyAlbumListAck>( OnMyAlbumListAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMyAlbumMusicListAck>( OnMyAlbumMusicListAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_SetMyAlbumNewTitleAck>( OnSetMyAlbumNewTitleAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_SetMyAlbumMusicListAck>( OnSetMyAlbumMusicListAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_AddNewMyAlbumAndAddMusicAck>( OnAddNewMyAlbumAndAddMusicAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMusicDetailInfoAck>( OnMusicDetailInfoAck );
	}

	#region Menus
	/// <summary>
	/// The base records the previous and current menu before the switch, and the card's menus below
	/// rely on that to roll back.
	/// </summary>
	public override void OnMainMenuSelected( GlobalEnum.MainMenus selectedMenu, bool select )
	{
		base.OnMainMenuSelected( selectedMenu, select );
		// Marks the tapped button selected; the card's menu buttons are unselected again after the
		// switch.
		mMainMenuInstance.SelectMainMenuButton( true, selectedMenu );

		switch( selectedMenu )
		{
		// Each list menu installs its sub menus and selects their first entry, which sends that
		// list's request at once.
		case GlobalEnum.MainMenus.MUSICLIST_MusicList:
			mSubMenuInstance.ActiveSubMenu( this, SUB_MENU_MUSICLIST );
			OnSubMenuSelected( GlobalEnum.SubMenus.MUSICLIST_All, true );
			break;
		case GlobalEnum.MainMenus.MUSICLIST_Sort:
			mSubMenuInstance.ActiveSubMenu( this, SUB_MENU_SORT );
			OnSubMenuSelected( GlobalEnum.SubMenus.SORT_Difficuty, true );
			break;
		case GlobalEnum.MainMenus.MUSICLIST_MyAlbum:
			mSubMenuInstance.ActiveSubMenu( this, SUB_MENU_MYALBUM );
			OnSubMenuSelected( GlobalEnum.SubMenus.MYALBUM_List, true );
			break;
		case GlobalEnum.MainMenus.MUSICLIST_Search:
			mSubMenuInstance.ActiveSubMenu( this, SUB_MENU_SEARCH );
			OnSubMenuSelected( GlobalEnum.SubMenus.SEARCH_Title, true );
			break;
		case GlobalEnum.MainMenus.SELECTMUSIC_DetailInfo:
			// A second tap closes an open panel; otherwise the details of the song the card is
			// showing are requested.
			if( m_DetailInfo.active )
				m_DetailInfo.SetActiveRecursively( false );
			else if( m_MusicSelect.CurrentMusicInfo != null )
				DoMusicDetailInfoToRanker( m_MusicSelect.CurrentMusicInfo );
			break;
		case GlobalEnum.MainMenus.SELECTMUSIC_AddFavorite:
		case GlobalEnum.MainMenus.SELECTMUSIC_DelFavorite:
			if( m_MusicSelect.CurrentMusicInfo == null )
				break;
			// The favorites are the first my album: its slots are read first, then written back.
			mAddFavorite = selectedMenu == GlobalEnum.MainMenus.SELECTMUSIC_AddFavorite;
			mFavoriteSong = m_MusicSelect.CurrentMusicInfo.music_idx;
			// The reply reaches OnMyAlbumListAck with mCardOpen true, which calls SetFavorite.
			RequestMyAlbumList();
			break;
		}
		// The card's menus act at each tap, so their buttons do not stay selected, and the list's
		// menu stays the current one for the card's return.
		if( System.Array.IndexOf( MAIN_MENU_SELECTMUSIC, selectedMenu ) >= 0 )
		{
			mMainMenuInstance.SelectMainMenuButton( false, selectedMenu );
			mCurrentMainMenu = mPrevMainMenu;
		}
	}

	/// <summary>
	/// The base does nothing here; the button is selected, the keyboard hidden, and then the entry
	/// acts.
	/// </summary>
	public override void OnSubMenuSelected( GlobalEnum.SubMenus selectedMenu, bool select )
	{
		base.OnSubMenuSelected( selectedMenu, select );
		mSubMenuInstance.SelectSubMenuButton( true, selectedMenu );
		m_TextField.gameObject.SetActiveRecursively( false );
		// Read once and sent with each list request below.
		byte keyLevel = GlobalData.Instance.GetKeyLevelType();

		switch( selectedMenu )
		{
		case GlobalEnum.SubMenus.MUSICLIST_All:
			C2G_RequestMusicList list = new C2G_RequestMusicList();
			// The full list uses the stored basic list type and always starts at page 1.
			list.list_type = (byte)GlobalData.Instance.g_eRequestMusiclistBasicType;
			list.key_level_type = keyLevel;
			list.page = 1;
			SendRequest( list );
			break;
		case GlobalEnum.SubMenus.FILTER0:
		case GlobalEnum.SubMenus.FILTER1:
		case GlobalEnum.SubMenus.FILTER2:
		case GlobalEnum.SubMenus.MUSICLIST_SID:
			C2G_RequestMusicListFilter filter = new C2G_RequestMusicListFilter();
			// MUSICLIST_SID has its own filter type; FILTER0 to FILTER2 use the offset mapping
			// described above.
			filter.list_type = (byte)( ( selectedMenu == GlobalEnum.SubMenus.MUSICLIST_SID ) ? MUSIC_LIST_FILTER_TYPE.SIDSOUND
										: MUSIC_LIST_FILTER_TYPE.CLASSIC + ( selectedMenu - GlobalEnum.SubMenus.FILTER0 ) );
			filter.key_level_type = keyLevel;
			filter.page = 1;
			SendRequest( filter );
			break;
		case GlobalEnum.SubMenus.SORT_Difficuty:
		case GlobalEnum.SubMenus.SORT_Title:
		case GlobalEnum.SubMenus.SORT_Inventory:
			C2G_RequestMusicListbySort sort = new C2G_RequestMusicListbySort();
			// Difficulty, title or inventory sort, always starting at page 1 in ascending order.
			sort.sort_music_list_type = (byte)( ( selectedMenu == GlobalEnum.SubMenus.SORT_Difficuty ) ? SORT_MUSIC_LIST_TYPE.DIFFICULT
										: ( selectedMenu == GlobalEnum.SubMenus.SORT_Title ) ? SORT_MUSIC_LIST_TYPE.TITLE : SORT_MUSIC_LIST_TYPE.INVENTORY );
			sort.key_level_type = keyLevel;
			sort.page = 1;
			sort.is_asc = true;
			sort.current_page = 1;
			SendRequest( sort );
			break;
		case GlobalEnum.SubMenus.MYALBUM_List:
			// With no album open, Edit and Play refuse until an album is tapped in the list that
			// follows.
			mMyAlbumIndex = -1;
			RequestMyAlbumList();
			break;
		case GlobalEnum.SubMenus.MYALBUM_Edit:
			// Edit needs an album opened from the list; without one an alert is shown.
			if( mMyAlbumIndex < 0 )
			{
				GUI_Main.Instance.Popup( PopupControl.Kind.Alert, Vector3.zero, null, new AlertData( string.Empty, GlobalData.GetString( StringDataEnum.AlertMsg.MYALBUM ), GlobalData.GetString( StringDataEnum.UITEXT.OK ) ) );
				break;
			}
			// mEditTitle makes the closed keyboard send a rename, with the current title as the
			// starting text.
			mEditTitle = true;
			OpenTextField( mMyAlbums[ mMyAlbumIndex ].title );
			break;
		case GlobalEnum.SubMenus.MYALBUM_Play:
			// The album shown is played from its first song, in order.
			if( mMyAlbumIndex < 0 || mSongs.Count == 0 )
			{
				GUI_Main.Instance.Popup( PopupControl.Kind.Alert, Vector3.zero, null, new AlertData( string.Empty, GlobalData.GetString( StringDataEnum.AlertMsg.MYALBUM ), GlobalData.GetString( StringDataEnum.UITEXT.OK ) ) );
				break;
			}
			mAlbumPlay = true;
			// For example, the second album shown is index 1, so the card opens album 2 on its
			// list from position 0 with no preset song.
			OpenCard( mMyAlbumIndex + 1, true, -1, MusicInfoList( mSongs, mMyAlbumIndex + 1 ), 0 );
			break;
		case GlobalEnum.SubMenus.SEARCH_Title:
		case GlobalEnum.SubMenus.SEARCH_Artist:
		case GlobalEnum.SubMenus.SEARCH_Album:
			// The keyboard opens empty, and closing it sends the keyword search with this type.
			mKeywordType = KEYWORD_MUSIC_LIST_TYPE.BY_MUSIC_TITLE + ( selectedMenu - GlobalEnum.SubMenus.SEARCH_Title );
			mEditTitle = false;
			OpenTextField( string.Empty );
			break;
		case GlobalEnum.SubMenus.KeySelect:
			// Steps to the next KEYSELECT value and wraps; a value that is not found gives index
			// -1 and so the first value.
			GlobalEnum.KEYSELECT[] keys = (GlobalEnum.KEYSELECT[])System.Enum.GetValues( typeof(GlobalEnum.KEYSELECT) );
			GlobalData.Instance.OptionKey = keys[ ( System.Array.IndexOf( keys, GlobalData.Instance.OptionKey ) + 1 ) % keys.Length ];
			break;
		case GlobalEnum.SubMenus.DifficultySelect:
			// Steps to the next difficulty; Hard or anything past it wraps back to Easy.
			GlobalData.Instance.OptionDifficulty = ( GlobalData.Instance.OptionDifficulty >= GlobalEnum.DIFFICULTY.Hard ) ? GlobalEnum.DIFFICULTY.Easy : GlobalData.Instance.OptionDifficulty + 1;
			break;
		case GlobalEnum.SubMenus.SpeedSelect:
			// The speed changes in the popup, so the option text is refreshed again in
			// OnSpeedSettingClosed.
			GUI_Main.Instance.Popup( PopupControl.Kind.SpeedSetting, OnSpeedSettingClosed );
			break;
		case GlobalEnum.SubMenus.ChipSelect:
			// Steps through PATTERN_CHIPS and wraps; a chip not in the array gives -1 + 1 = 0,
			// which is None.
			GlobalData.Instance.ChipPatternSelected = PATTERN_CHIPS[ ( System.Array.IndexOf( PATTERN_CHIPS, GlobalData.Instance.ChipPatternSelected ) + 1 ) % PATTERN_CHIPS.Length ];
			break;
		}
		// A play option steps on at each tap, so its button does not stay selected.
		if( System.Array.IndexOf( SUB_MENU_SELECTMUSIC, selectedMenu ) >= 0 )
			mSubMenuInstance.SelectSubMenuButton( false, selectedMenu );
		// Refreshed after every sub menu tap, because the play options may have changed.
		UpdateOptionText();
	}

	void OnSpeedSettingClosed( int btnIndex, PopupControl.Kind kind )
	{
		UpdateOptionText();
	}

	/// <summary>
	/// The list title shows the loading text until ShowSongs overwrites it with the reply's title.
	/// </summary>
	void SendRequest( object packet )
	{
		m_ListTitle.SetText( GlobalData.GetString( StringDataEnum.UITEXT.LOADING ) );
		Network.Instance.SendPacket( packet );
	}

	void UpdateOptionText()
	{
		// Key, difficulty, speed and chip are joined with " / " using each enum value's name.
		m_OptionText.SetText( GlobalData.Instance.OptionKey + " / " + GlobalData.Instance.OptionDifficulty + " / "
			+ GlobalData.GetString( StringDataEnum.UITEXT.Speed ) + " " + GlobalData.Instance.OptionSpeed + " / " + GlobalData.Instance.ChipPatternSelected );
	}
	#endregion

	#region Lists
	/// <summary>
	/// Each list reply converts its entries to the common song type, so ShowSongs and the click
	/// handler work with any list.
	/// </summary>
	void OnMusicListAck( G2C_RequestMusicListAck packet )
	{
		ShowSongs( packet.musicList.ConvertAll( info => (_GetMusicInfobyAlbumIDX)info ) );
	}

	void OnMusicListFilterAck( G2C_RequestMusicListFilterAck packet )
	{
		ShowSongs( packet.musicList.ConvertAll( info => (_GetMusicInfobyAlbumIDX)info ) );
	}

	void OnMusicListbySortAck( G2C_RequestMusicListbySortAck packet )
	{
		ShowSongs( packet.musicList.ConvertAll( info => (_GetMusicInfobyAlbumIDX)info ) );
	}

	void OnMusicListbyKeywordAck( G2C_RequestMusicListbyKeywordAck packet )
	{
		ShowSongs( packet.musicList.ConvertAll( info => (_GetMusicInfobyAlbumIDX)info ) );
	}

	void OnMyAlbumMusicListAck( G2C_RequestMyAlbumMusicListAck packet )
	{
		// While the card is open the list is hidden, so a late reply is dropped instead of
		// redrawing over the card.
		if( mCardOpen )
			return;
		ShowSongs( packet.musicList.ConvertAll( info => (_GetMusicInfobyAlbumIDX)info ) );
		// Replaces ShowSongs' title with the album's name; mMyAlbumIndex was set by
		// OnMyAlbumClicked before the request.
		m_ListTitle.SetText( mMyAlbums[ mMyAlbumIndex ].title );
	}

	void ShowSongs( List<_GetMusicInfobyAlbumIDX> songs )
	{
		mSongs = songs;
		// An empty list shows NOMUSIC; otherwise the title is the NAVITEXT string offset by the
		// current menu's distance from MUSICLIST_MusicList, so the two enums must share their
		// order.
		m_ListTitle.SetText( ( songs.Count > 0 ) ? GlobalData.GetString( (StringDataEnum.MainMenus)( (int)StringDataEnum.MainMenus.MUSICLIST_MusicList_NAVITEXT + mCurrentMainMenu - GlobalEnum.MainMenus.MUSICLIST_MusicList ) )
												 : GlobalData.GetString( StringDataEnum.UITEXT.NOMUSIC ) );
		// The pool calls OnSongClicked with the index of the tapped song within songs.
		GUI_Main.Instance.m_musicPool.ShowList( m_MusicList.transform, songs, OnSongClicked );
	}

	/// <summary>
	/// A song of a my album opens the card on that album's songs; any other song on the songs of
	/// its album.
	/// </summary>
	void OnSongClicked( int index )
	{
		// The index is the pool's row, which matches mSongs because both come from the same
		// ShowSongs call.
		_GetMusicInfobyAlbumIDX info = mSongs[ index ];
		mAlbumPlay = false;
		// A my album song opens the card on the whole album at the tapped position; other songs
		// open their catalog album with no list, and the card fetches it through
		// OnRequestMusicInfo.
		if( info is _GetMusicInfobyMyAlbumIDX )
			OpenCard( mMyAlbumIndex + 1, true, info.music_idx, MusicInfoList( mSongs, mMyAlbumIndex + 1 ), index );
		else
			OpenCard( AlbumOf( info ), true, info.music_idx, null, 0 );
	}

	/// <summary>
	/// The catalog album of a song: a list's and a my album's songs name it, an album's songs are
	/// the card's album.
	/// </summary>
	int AlbumOf( _GetMusicInfobyAlbumIDX info )
	{
		// Both song types carry their own album_idx; any other entry is taken to belong to the
		// album the card already shows.
		if( info is _GetMusicInfo )
			return ( (_GetMusicInfo)info ).album_idx;
		if( info is _GetMusicInfobyMyAlbumIDX )
			return ( (_GetMusicInfobyMyAlbumIDX)info ).album_idx;
		return m_MusicSelect.AlbumIndex;
	}

	/// <summary>
	/// Wraps each song with the same album number for the card's list.
	/// </summary>
	static List<MusicInfoData> MusicInfoList( List<_GetMusicInfobyAlbumIDX> songs, int albumIndex )
	{
		List<MusicInfoData> list = new List<MusicInfoData>();
		foreach( _GetMusicInfobyAlbumIDX info in songs )
		{
			MusicInfoData data = new MusicInfoData();
			data.MusicInfo = info;
			data.AlbumIndex = albumIndex;
			list.Add( data );
		}
		return list;
	}
	#endregion

	#region My albums
	/// <summary>
	/// The one request behind both the album list and SetFavorite; mCardOpen decides which one uses
	/// the reply.
	/// </summary>
	void RequestMyAlbumList()
	{
		C2G_RequestMyAlbumList packet = new C2G_RequestMyAlbumList();
		packet.isNeedAnyInfo = true;
		Network.Instance.SendPacket( packet );
	}

	void OnMyAlbumListAck( G2C_RequestMyAlbumListAck packet )
	{
		mMyAlbums = packet.albumList;
		// Updated on every reply, including replies used only for a favorite change.
		GlobalData.Instance.isExistMyAlbum = mMyAlbums.Count > 0;

		if( mCardOpen )
		{
			SetFavorite();
			return;
		}

		List<string> titles = new List<string>();
		foreach( _GetMyAlbumInfo album in mMyAlbums )
			titles.Add( album.title + " (" + Slots( album ).FindAll( idx => idx > 0 ).Count + ")" );
		// The rows are album titles, not songs, so mSongs is emptied and MYALBUM_Play refuses
		// until an album is opened.
		mSongs = new List<_GetMusicInfobyAlbumIDX>();
		m_ListTitle.SetText( GlobalData.GetString( ( titles.Count > 0 ) ? StringDataEnum.MainMenus.MUSICLIST_MyAlbum_NAVITEXT : StringDataEnum.MainMenus._None_ ) );
		GUI_Main.Instance.m_musicPool.ShowItems( m_MusicList.transform, titles, OnMyAlbumClicked );
	}

	void OnMyAlbumClicked( int index )
	{
		// Kept 0-based for mMyAlbums and sent plus one; the first row asks for myalbum_idx 1.
		mMyAlbumIndex = index;
		C2G_RequestMyAlbumMusicList packet = new C2G_RequestMyAlbumMusicList();
		packet.myalbum_idx = index + 1;
		packet.key_level_type = GlobalData.Instance.GetKeyLevelType();
		Network.Instance.SendPacket( packet );
	}

	static List<int> Slots( _GetMyAlbumInfo album )
	{
		// A new list on each call, so edits in SetFavorite do not touch the album record itself.
		return new List<int> { album.album_music_idx1, album.album_music_idx2, album.album_music_idx3, album.album_music_idx4, album.album_music_idx5,
							   album.album_music_idx6, album.album_music_idx7, album.album_music_idx8, album.album_music_idx9, album.album_music_idx10 };
	}

	/// <summary>
	/// Adds the open song to the first my album (a new one when there is none), or takes it out.
	/// </summary>
	void SetFavorite()
	{
		// Built with empty text; setting Text1 below marks a refusal, and the check after it shows
		// the popup.
		AlertData alert = new AlertData( string.Empty, string.Empty, GlobalData.GetString( StringDataEnum.UITEXT.OK ) );
		// With no album, an add creates one named DEFAULT_ALBUM_NAME1 holding the song in slot 1;
		// a removal does nothing.
		if( mMyAlbums.Count == 0 )
		{
			if( mAddFavorite )
			{
				C2G_AddNewMyAlbumAndAddMusic add = new C2G_AddNewMyAlbumAndAddMusic();
				add.new_myalbum_title = GlobalData.Instance.DEFAULT_ALBUM_NAME1;
				add.slot1_music_idx = mFavoriteSong;
				Network.Instance.SendPacket( add );
			}
			return;
		}

		// Only the first album is the favorites list.
		List<int> slots = Slots( mMyAlbums[ 0 ] );
		// For an add, a hit means the song is already there.
		int slot = slots.IndexOf( mAddFavorite ? mFavoriteSong : -2 );
		if( mAddFavorite && slot >= 0 )
			alert.Text1 = GlobalData.GetString( StringDataEnum.AlertMsg.MYALBUM_ADD_ALREADY );
		else if( mAddFavorite && ( slot = slots.FindIndex( idx => idx <= 0 ) ) < 0 )
			alert.Text1 = GlobalData.GetString( StringDataEnum.AlertMsg.MYALBUM_FULL );
		if( alert.Text1.Length > 0 )
		{
			GUI_Main.Instance.Popup( PopupControl.Kind.Alert, Vector3.zero, null, alert );
			return;
		}

		if( mAddFavorite )
			slots[ slot ] = mFavoriteSong;
		else
			slots.RemoveAll( idx => idx == mFavoriteSong );
		C2G_SetMyAlbumMusicList packet = new C2G_SetMyAlbumMusicList();
		packet.myalbum_idx = 1;
		// Fills slot1_music_idx to slot10_music_idx by name through reflection; GetField returns
		// null for a missing name, so the packet's field names must match exactly.
		for( int i = 0; i < 10; ++i )
			typeof(C2G_SetMyAlbumMusicList).GetField( "slot" + ( i + 1 ) + "_music_idx" ).SetValue( packet, ( i < slots.Count ) ? slots[ i ] : -1 );
		Network.Instance.SendPacket( packet );
	}

	void OnSetMyAlbumMusicListAck( G2C_SetMyAlbumMusicListAck packet )
	{
		// The message follows mAddFavorite as it is when the reply arrives.
		ShowMyAlbumAlert( packet.return_code, mAddFavorite ? StringDataEnum.AlertMsg.MYALBUM_ADD : StringDataEnum.AlertMsg.CLEARMYALBUM_CLEAR_OK );
	}

	void OnAddNewMyAlbumAndAddMusicAck( G2C_AddNewMyAlbumAndAddMusicAck packet )
	{
		ShowMyAlbumAlert( packet.return_code, StringDataEnum.AlertMsg.MYALBUM_ADD );
	}

	void OnSetMyAlbumNewTitleAck( G2C_SetMyAlbumNewTitleAck packet )
	{
		ShowMyAlbumAlert( packet.return_code, StringDataEnum.AlertMsg.MYALBUM );
		// Only a successful rename refreshes the album list, so the new title shows.
		if( packet.return_code == 0 )
			RequestMyAlbumList();
	}

	/// <summary>
	/// Any nonzero return code shows MYALBUM_RENAME_FAIL, whatever the action was.
	/// </summary>
	void ShowMyAlbumAlert( int returnCode, StringDataEnum.AlertMsg done )
	{
		GUI_Main.Instance.Popup( PopupControl.Kind.Alert, Vector3.zero, null, new AlertData( string.Empty,
			GlobalData.GetString( ( returnCode == 0 ) ? done : StringDataEnum.AlertMsg.MYALBUM_RENAME_FAIL ), GlobalData.GetString( StringDataEnum.UITEXT.OK ) ) );
	}
	#endregion

	#region Search and album title
	void OpenTextField( string text )
	{
		m_TextField.gameObject.SetActiveRecursively( true );
		m_TextField.SetText( text );
		m_TextField.SetFocus();
	}

	/// <summary>
	/// When the keyboard closes, the text typed is the keyword of the search (or the new title of
	/// the album shown); an empty one is refused.
	/// </summary>
	void OnTextFieldShow( bool show, bool isCanceled )
	{
		// Acts only when the keyboard closes without being canceled.
		if( show || isCanceled )
			return;

		m_TextField.Close();
		// Text that isValid rejects gets the length alert and no request.
		if( m_TextField.isValid() == false )
		{
			GUI_Main.Instance.Popup( PopupControl.Kind.Alert, Vector3.zero, null, new AlertData( string.Empty, GlobalData.GetString( StringDataEnum.AlertMsg.SEARCH_STRINGLENGTH ), GlobalData.GetString( StringDataEnum.UITEXT.OK ) ) );
			return;
		}

		if( mEditTitle )
		{
			C2G_SetMyAlbumNewTitle title = new C2G_SetMyAlbumNewTitle();
			// The album shown is renamed using its 1-based number.
			title.myalbum_idx = mMyAlbumIndex + 1;
			title.new_myalbum_title = m_TextField.GetText();
			Network.Instance.SendPacket( title );
			return;
		}

		// The search result arrives in OnMusicListbyKeywordAck and is shown like any list.
		C2G_RequestMusicListbyKeyword keyword = new C2G_RequestMusicListbyKeyword();
		keyword.keyword_music_list_type = (byte)mKeywordType;
		keyword.key_level_type = GlobalData.Instance.GetKeyLevelType();
		keyword.keyword = m_TextField.GetText();
		keyword.page = 1;
		SendRequest( keyword );
	}
	#endregion

	#region Card
	/// <summary>
	/// Opens the card on an album's songs (a my album's when songs are given), at the song given;
	/// while it is open the menus are the card's.
	/// </summary>
	void OpenCard( int albumIndex, bool isAlbum, int musicIndex, List<MusicInfoData> songs, int position )
	{
		// Set first, so replies that arrive from here on are routed to the card.
		mCardOpen = true;
		m_TextField.gameObject.SetActiveRecursively( false );
		// The list is hidden and its title cleared while the card covers the screen.
		GUI_Main.Instance.m_musicPool.HideList();
		m_ListTitle.SetText( string.Empty );

		mMainMenuInstance.ActiveMainMenu( this, MAIN_MENU_SELECTMUSIC );
		mSubMenuInstance.ActiveSubMenu( this, SUB_MENU_SELECTMUSIC );

		// With no list given, the card gets OnRequestMusicInfo to fetch its album's songs; with a
		// list, it is given the songs and a position and fetches nothing.
		if( songs == null )
		{
			m_MusicSelect.Active( albumIndex, m_MusicSelect.transform.position, OnRequestMusicInfo, OnCardClosed, OnMusicPlay, isAlbum, musicIndex, false, false );
		}
		else
		{
			m_MusicSelect.Active( albumIndex, m_MusicSelect.transform.position, null, OnCardClosed, OnMusicPlay, isAlbum, musicIndex, false, false );
			m_MusicSelect.SetMusicList( songs, position );
		}
		// Purchases made on the card are reported to OnPurchaseEnable so the list keeps matching
		// prices.
		m_MusicSelect.SetPurchaseEnableHandler( OnPurchaseEnable );
	}

	void OnRequestMusicInfo( int albumIndex )
	{
		// Asks for the songs of one catalog album at the current key level.
		C2G_RequestMusicInfoListbyAlbumIDX packet = new C2G_RequestMusicInfoListbyAlbumIDX();
		packet.album_idx = albumIndex;
		packet.key_level_type = GlobalData.Instance.GetKeyLevelType();
		Network.Instance.SendPacket( packet );
	}

	/// <summary>
	/// Back from the card: the list menus, and the list shown before.
	/// </summary>
	void OnCardClosed()
	{
		// The card's menu taps rolled mCurrentMainMenu back, so it still names the list menu; a
		// value outside MAIN_MENU_LIST falls back to MUSICLIST_MusicList.
		mCardOpen = false;
		m_DetailInfo.SetActiveRecursively( false );
		mMainMenuInstance.ActiveMainMenu( this, MAIN_MENU_LIST );
		GlobalEnum.MainMenus menu = mCurrentMainMenu;
		mPrevMainMenu = GlobalEnum.MainMenus.None;
		// Selecting the menu again resends its list request, so the list is reloaded rather than
		// restored.
		OnMainMenuSelected( ( System.Array.IndexOf( MAIN_MENU_LIST, menu ) >= 0 ) ? menu : GlobalEnum.MainMenus.MUSICLIST_MusicList, true );
	}

	/// <summary>
	/// The card is kept for the return; the my album opened by MYALBUM_Play is played as an album.
	/// </summary>
	void OnMusicPlay( MusicSelectBase.SavedData savedData )
	{
		// Saved so PreActive reopens this card, with the album play flag, after the play.
		GlobalData.Instance.g_SavedMusicSelect = savedData;
		GlobalData.Instance.g_SavedMusicSelectAlbumPlay = mAlbumPlay;

		NowPlayData playData = GlobalData.Instance.g_NowPlayData;
		playData.is_album_play = mAlbumPlay;
		// A single song play clears the album title; an album play takes the title of the album
		// shown.
		if( mAlbumPlay == false )
			playData.album_title = string.Empty;
		else if( mMyAlbums != null )
			playData.album_title = mMyAlbums[ mMyAlbumIndex ].title;
	}

	/// <summary>
	/// A song bought on the card shows its new price in the list.
	/// </summary>
	void OnPurchaseEnable( int albumIndex, int musicIdx, byte purchaseType )
	{
		// Every entry with that song index is updated, with its cash cost set to zero.
		foreach( _GetMusicInfobyAlbumIDX info in mSongs )
		{
			if( info.music_idx == musicIdx )
			{
				info.purchase_type = purchaseType;
				info.purchase_cash_cost = 0;
			}
		}
	}
	#endregion

	#region Detail info
	/// <summary>
	/// The detail info of a song: its album, the player's best, its popularity and its rankers.
	/// </summary>
	public void DoMusicDetailInfoToRanker( _GetMusicInfobyAlbumIDX musicInfo )
	{
		// The panel opens with the loading text and the list's own song data; the reply fills in
		// the rest.
		m_DetailInfo.SetActiveRecursively( true );
		m_DetailText.SetText( GlobalData.GetString( StringDataEnum.UITEXT.LOADING ) );
		m_PlayInfoDetail.Active( musicInfo );
		m_PopularityDetail.Active( musicInfo );
		m_PopularityDetail.OnActiveAnimEnd( musicInfo );

		C2G_RequestMusicDetailInfo packet = new C2G_RequestMusicDetailInfo();
		// The album is worked out as for the card, so a song from any list asks for its catalog
		// album.
		packet.album_idx = AlbumOf( musicInfo );
		packet.music_idx = musicInfo.music_idx;
		packet.key_level_type = GlobalData.Instance.GetKeyLevelType();
		Network.Instance.SendPacket( packet );
	}

	void OnMusicDetailInfoAck( G2C_RequestMusicDetailInfoAck packet )
	{
		// Both detail items get the same reply before the text line is built.
		m_PlayInfoDetail.OnRequestMusicDetailInfoAck( packet );
		m_PopularityDetail.OnRequestMusicDetailInfoAck( packet );

		// The release date is written as yyyy-MM-dd, and a best score of zero or less shows "-".
		string text = packet.album_title + " (" + GlobalData.GetString( StringDataEnum.UITEXT.ALBUM_RELEASE ) + " " + packet.album_release_date.ToString( "yyyy-MM-dd" ) + ") / "
			+ GlobalData.GetString( StringDataEnum.UITEXT.MYBEST_SCORE ) + " " + ( ( packet.best_score > 0 ) ? PBX_Text.ConvertNumberTo3DigitComma( packet.best_score ) : "-" )
			+ " / " + GlobalData.GetString( StringDataEnum.UITEXT.RANKING_SCORE );
		// Rankers are numbered from 1 in the order the reply lists them.
		int rank = 0;
		foreach( _GetRankInfo ranker in packet.rankList )
			text += " " + ( ++rank ) + "." + ranker.ranker_nickname + " " + PBX_Text.ConvertNumberTo3DigitComma( ranker.ranker_best_score );
		m_DetailText.SetText( text );
	}
	#endregion
}
