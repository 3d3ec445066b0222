using System.Collections.Generic ;
using UnityEngine ;

/////////////////////////////////////////////////////////////////////////
public class StoreContents : MenuContentsBase
{
	/// <summary>
	/// The coin and gem products (STORE_Coin), the songs for sale (STORE_Music, listed by the store's
	/// song pool under m_MusicList; a tapped one opens the song card on it, to buy it) and the music
	/// passes (STORE_Item).
	/// </summary>
	public StoreCoin			m_StoreCoin ;
	public GameObject			m_MusicContents ;
	public GameObject			m_MusicList ;
	public TextFieldControl		m_SearchField ;
	public MusicSelect			m_MusicSelect ;
	public GameObject			m_ItemContents ;
	public StoreButton[]		m_ItemBtn ;

	private GlobalEnum.SubMenus	mCurrentSubMenu = GlobalEnum.SubMenus.None ;
	private List<L_purchase_music_list>	mSongs = new List<L_purchase_music_list>() ;
	private object				mSongsRequest = null ;

	private readonly GlobalEnum.MainMenus[] MAIN_MENU_STORE =
	{
		GlobalEnum.MainMenus.STORE_Coin,
		GlobalEnum.MainMenus.STORE_Music,
		GlobalEnum.MainMenus.STORE_Item,
	} ;

	private readonly GlobalEnum.SubMenus[] SUB_MENU_COIN =
	{
		GlobalEnum.SubMenus.STOREPOINTGEM_Point,
		GlobalEnum.SubMenus.STOREPOINTGEM_Gem,
	} ;

	private readonly GlobalEnum.SubMenus[] SUB_MENU_MUSIC =
	{
		GlobalEnum.SubMenus.STOREMUSIC_Point,
		GlobalEnum.SubMenus.STOREMUSIC_Gem,
		GlobalEnum.SubMenus.STOREMUSIC_Search,
	} ;

	private readonly GlobalEnum.SubMenus[] SUB_MENU_ITEM =
	{
	} ;

	protected override void DoOnEnable()
	{
		NetworkHandler.Instance.Add_G2C_Handler<G2C_PurchaseListAck>( OnG2C_PurchaseListAck ) ;
		NetworkHandler.Instance.Add_G2C_Handler<G2C_PurchaseListByKeywordAck>( OnG2C_PurchaseListByKeywordAck ) ;
	}

	/// <summary>
	/// Leaving the store closes an open song card too, so that its purchase handler goes with it.
	/// </summary>
	protected override void DoOnDisable()
	{
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_PurchaseListAck>( OnG2C_PurchaseListAck ) ;
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_PurchaseListByKeywordAck>( OnG2C_PurchaseListByKeywordAck ) ;
		m_MusicSelect.DeActive() ;
	}

	/// <summary>
	/// The store opens on the menus last chosen through GUI_Main.ActiveStoreGUI (from the song card
	/// or an alert); before any, on the coin products.
	/// </summary>
	protected override void ContentsInit()
	{
		mCurrentMainMenu = GlobalData.Instance.g_eSelectedStoreMainmenu ;
		if( System.Array.IndexOf( MAIN_MENU_STORE, mCurrentMainMenu ) < 0 )
			mCurrentMainMenu = GlobalEnum.MainMenus.STORE_Coin ;
		mCurrentSubMenu = GlobalData.Instance.g_eSelectedStoreSubmenu ;

		mMainMenuInstance.ActiveMainMenu( this, MAIN_MENU_STORE ) ;
		mSubMenuInstance.BackButtonState( false ) ;

		m_StoreCoin.Init() ;
		m_SearchField.Init( OnSearchKeyboard, null ) ;
		m_MusicSelect.Initialize() ;
	}

	/// <summary>
	/// The products are filled anew at each opening; only the current menu's panel shows.
	/// </summary>
	protected override void PreActive()
	{
		m_StoreCoin.UpdateCoinInfo() ;
		m_MusicContents.SetActiveRecursively( false ) ;
		m_MusicSelect.gameObject.SetActiveRecursively( false ) ;
		m_ItemContents.SetActiveRecursively( false ) ;

		ShowMenu( mCurrentMainMenu, true ) ;
		mSubMenuInstance.ActiveSubMenu( this, SubMenusOf( mCurrentMainMenu ) ) ;

		base.PreActive() ;
	}

	public override void OnMainMenuActivation(bool bActive, bool isFinish)
	{
		base.OnMainMenuActivation(bActive, isFinish) ;
		if(bActive == true && isFinish == true)
		{
			mMainMenuInstance.SelectMainMenuButton(true, mCurrentMainMenu) ;
			activeInternal() ;
		}
	}

	/// <summary>
	/// The sub menu asked for is selected when it belongs to the current menu, else the first one.
	/// </summary>
	public override void OnSubMenuActivation(bool bActive, bool isFinish)
	{
		base.OnSubMenuActivation(bActive, isFinish) ;
		if(bActive == false || isFinish == false || mIsActive == false)
			return ;

		GlobalEnum.SubMenus[] subMenus = SubMenusOf( mCurrentMainMenu ) ;
		if( subMenus.Length == 0 )
			return ;
		if( System.Array.IndexOf( subMenus, mCurrentSubMenu ) < 0 )
			mCurrentSubMenu = subMenus[0] ;
		OnSubMenuSelected( mCurrentSubMenu, true ) ;
	}

	public override void OnMainMenuSelected(GlobalEnum.MainMenus selectedMenu, bool select)
	{
		base.OnMainMenuSelected(selectedMenu, select) ;

		if(mPrevMainMenu == selectedMenu || select == false)
		{
			mCurrentMainMenu = selectedMenu ;
			mMainMenuInstance.SelectMainMenuButton(true, selectedMenu) ;
			return ;
		}

		ShowMenu( mPrevMainMenu, false ) ;
		ShowMenu( mCurrentMainMenu, true ) ;

		mCurrentSubMenu = GlobalEnum.SubMenus.None ;
		mSubMenuInstance.ActiveSubMenu( this, SubMenusOf( mCurrentMainMenu ) ) ;
	}

	public override void OnSubMenuSelected(GlobalEnum.SubMenus selectedMenu, bool select)
	{
		base.OnSubMenuSelected(selectedMenu, select) ;
		mCurrentSubMenu = selectedMenu ;
		mSubMenuInstance.SelectSubMenuButton(true, selectedMenu) ;

		switch(selectedMenu)
		{
		case GlobalEnum.SubMenus.STOREPOINTGEM_Point:
		case GlobalEnum.SubMenus.STOREPOINTGEM_Gem:
			m_StoreCoin.ScreenInOut(true, true, selectedMenu) ;
			break ;
		case GlobalEnum.SubMenus.STOREMUSIC_Point:
			RequestMusicList( GlobalEnum.StorePurchaseType.Point ) ;
			break ;
		case GlobalEnum.SubMenus.STOREMUSIC_Gem:
			RequestMusicList( GlobalEnum.StorePurchaseType.Gem ) ;
			break ;
		case GlobalEnum.SubMenus.STOREMUSIC_Search:
			m_SearchField.SetFocus() ;
			break ;
		}
	}

	private GlobalEnum.SubMenus[] SubMenusOf( GlobalEnum.MainMenus menu )
	{
		switch( menu )
		{
		case GlobalEnum.MainMenus.STORE_Coin:	return SUB_MENU_COIN ;
		case GlobalEnum.MainMenus.STORE_Music:	return SUB_MENU_MUSIC ;
		}
		return SUB_MENU_ITEM ;
	}

	/// <summary>
	/// UpdateCoinInfo leaves the coin panel hidden: it is shown again, and its point root slides.
	/// The passes are filled once their panel shows, so that the buttons left over stay hidden.
	/// </summary>
	private void ShowMenu( GlobalEnum.MainMenus menu, bool show )
	{
		switch( menu )
		{
		case GlobalEnum.MainMenus.STORE_Coin:
			if( show )
				m_StoreCoin.gameObject.active = true ;
			m_StoreCoin.ScreenInOut( show, true, OnAnimationEnd ) ;
			break ;
		case GlobalEnum.MainMenus.STORE_Music:
			m_MusicContents.SetActiveRecursively( show ) ;
			break ;
		case GlobalEnum.MainMenus.STORE_Item:
			m_ItemContents.SetActiveRecursively( show ) ;
			if( show )
				StoreButton.UpdateButtons( m_ItemBtn, NetworkData.Instance.shopCashTicketList ) ;
			break ;
		}
	}

	private void OnAnimationEnd(bool bActive)
	{
		mMainMenuInstance.EnableInputAll(true) ;
	}

	private void RequestMusicList( GlobalEnum.StorePurchaseType type )
	{
		C2G_PurchaseList packet = new C2G_PurchaseList() ;
		packet.purchase_type = (byte)type ;
		packet.page = 1 ;
		RequestSongs( packet ) ;
	}

	private void RequestSongs( object packet )
	{
		mSongsRequest = packet ;
		Network.Instance.SendPacket( packet ) ;
	}

	/// <summary>
	/// The keyword is searched once the keyboard closes without a cancel.
	/// </summary>
	private void OnSearchKeyboard( bool show, bool isCanceled )
	{
		if( show || isCanceled )
			return ;

		C2G_PurchaseListByKeyword packet = new C2G_PurchaseListByKeyword() ;
		packet.keyword = m_SearchField.GetText() ;
		packet.page = 1 ;
		RequestSongs( packet ) ;
	}

	private void OnG2C_PurchaseListAck( G2C_PurchaseListAck packet )
	{
		ShowMusicList( packet.purchase_list ) ;
	}

	private void OnG2C_PurchaseListByKeywordAck( G2C_PurchaseListByKeywordAck packet )
	{
		ShowMusicList( packet.purchase_list ) ;
	}

	private void ShowMusicList( List<L_purchase_music_list> songs )
	{
		mSongs = songs ;
		GUI_Main.Instance.m_StoreMusicListPool.ShowList( m_MusicList.transform, songs, OnSongClicked ) ;
	}

	/// <summary>
	/// The song card on the tapped song alone; it is bought there as on the music list's card.
	/// </summary>
	private void OnSongClicked( int index )
	{
		L_purchase_music_list song = mSongs[index] ;
		MusicInfoData data = new MusicInfoData() ;
		data.MusicInfo = song ;
		data.AlbumIndex = song.album_idx ;

		m_MusicSelect.Active( song.album_idx, m_MusicSelect.transform.position, null, null, null, false, song.music_idx, false, false ) ;
		m_MusicSelect.SetMusicList( new List<MusicInfoData>() { data }, 0 ) ;
		m_MusicSelect.SetPurchaseEnableHandler( OnPurchaseEnable ) ;
	}

	/// <summary>
	/// A song bought is no longer for sale: the list is asked for again.
	/// </summary>
	private void OnPurchaseEnable( int albumIndex, int musicIdx, byte purchaseType )
	{
		RequestSongs( mSongsRequest ) ;
	}
}
