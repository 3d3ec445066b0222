/*
 * Runs the options screen, which has four tabbed panels: setup, optimize, support and community.
 * ContentsInit registers the tabs and initialises every panel. PreActive resets to the Setup tab,
 * with the Setup panel sliding in and the other three sliding out. Picking a tab calls
 * UpdateScreenInOut, which slides the outgoing panel out and the new one in, then opens the Setup
 * sub-menu (which is empty) or the Optimize sub-menu (which has three entries). Moving to Support
 * or Community leaves a Setup or Optimize panel in place and records it in
 * m_beforeMenuWhitUrlButton, so OnMainMenuSelectedWhitUrl can return to it. Each animation
 * callback re-enables main-menu input.
 */
using System.Security.Cryptography ;
using UnityEngine ;

/////////////////////////////////////////////////////////////////////////
public class OptionContents : MenuContentsBase
{
	public SetupContents		m_SetupContents ;
	public OptimizeContents		m_OptimizeContents ;
	public SupportContents		m_SupportContents ;
	public CommunityContents	m_CommunityContents ;

	public string				m_Button1SoundName ;

	/// <summary>
	/// Set by UpdateScreenInOut whenever the tab being left is Setup or Optimize. It starts at
	/// Setup, so OnMainMenuSelectedWhitUrl has a target even before any tab switch.
	/// </summary>
	public GlobalEnum.MainMenus m_beforeMenuWhitUrlButton = GlobalEnum.MainMenus.OPTION_Setup ;

	/// <summary>
	/// Tab list handed to the main menu in ContentsInit, in this order.
	/// </summary>
	private readonly GlobalEnum.MainMenus[] MAIN_MENU_OPTION =
	{
		GlobalEnum.MainMenus.OPTION_Setup,		
		GlobalEnum.MainMenus.OPTION_Optimize,		
		GlobalEnum.MainMenus.OPTION_Support,		
		GlobalEnum.MainMenus.OPTION_Community,		
	} ;

	/// <summary>
	/// Setup has no sub-menu entries, so activating it passes an empty list.
	/// </summary>
	private readonly GlobalEnum.SubMenus[] SUB_MENU_SETUP =
	{
	} ;

	/// <summary>
	/// Optimize's sub-menu entries. OnSubMenuActivation preselects Preset, the first one.
	/// </summary>
	private readonly GlobalEnum.SubMenus[] SUB_MENU_OPTIMIZE =
	{
		GlobalEnum.SubMenus.OPTIMIZE_Preset,
		GlobalEnum.SubMenus.OPTIMIZE_Play,
		GlobalEnum.SubMenus.OPTIMIZE_UI,		
	} ;

	protected override void ContentsInit()
	{
		mMainMenuInstance.ActiveMainMenu(this, MAIN_MENU_OPTION) ;
		mSubMenuInstance.BackButtonState(false) ;

		m_SetupContents.Init() ;
		m_OptimizeContents.Init() ;
		m_SupportContents.Init() ;
		m_CommunityContents.Init() ;
	}

	protected override void PreActive()
	{
		TouchTip.Instance.Init() ;

		// Every activation starts on Setup, matching the in/out calls below and the Setup button
		// chosen in OnMainMenuActivation.
		mCurrentMainMenu = GlobalEnum.MainMenus.OPTION_Setup ;

		m_SetupContents.PreActive() ;
		m_OptimizeContents.PreActive() ;
		m_SupportContents.PreActive() ;
		m_CommunityContents.PreActive() ;

		// Only Setup is passed true as the first argument, so it is the only panel brought on
		// screen. The other three are sent out.
		m_SetupContents.ScreenInOut(true, true, OnAnimationEnd) ;
		m_OptimizeContents.ScreenInOut(false, true, OnAnimationEnd) ;	
		m_SupportContents.ScreenInOut(false, true, OnAnimationEnd) ;
		m_CommunityContents.ScreenInOut(false, true, OnAnimationEnd) ;

		// The base call comes after every panel has been positioned.
		base.PreActive() ;
	}

	protected override void PostDeactive()
	{
		base.PostDeactive() ;
		// Assets are unloaded only if the Option contents are no longer the active sub-contents.
		if(GlobalData.Instance.g_ActiveContents != GlobalEnum.ContentsSub.Option)
		{
			O2Singleton<MaterialManager>.Ptr.UnLoad(GlobalEnum.SubMaterialType.Option, true) ;
		}
	}

	public override void OnMainMenuActivation(bool bActive, bool isFinish)
	{
		base.OnMainMenuActivation(bActive, isFinish) ;
		if(bActive == true)
		{
			if(isFinish == true)
			{
				// Only once the main-menu activation has finished are the Setup button marked and
				// activeInternal run.
				mMainMenuInstance.SelectMainMenuButton(true, GlobalEnum.MainMenus.OPTION_Setup) ;
				activeInternal() ;
			}
		}
	}

	public override void OnSubMenuActivation(bool bActive, bool isFinish)
	{
		base.OnSubMenuActivation(bActive, isFinish) ;
		if(bActive == true && isFinish == true)
		{
			// Finishing events that arrive while this contents is inactive are ignored.
			if(mIsActive == false)
				return ;
				
			if(mCurrentMainMenu == GlobalEnum.MainMenus.OPTION_Optimize)
			{
				// Preset is auto-selected only when mMainMenuSelected is set and the current tab
				// is Optimize.
				if(mMainMenuSelected == true)
				{
					mSubMenuInstance.SelectSubMenuButton(true, GlobalEnum.SubMenus.OPTIMIZE_Preset) ;
				}
			}
		}
	}

	public override void OnMainMenuSelected(GlobalEnum.MainMenus selectedMenu, bool select)
	{
		base.OnMainMenuSelected(selectedMenu, select) ;

		// Re-picking the same tab, or a deselect event, only marks the button selected again and
		// returns. Panels and sub-menus stay as they are.
		if(mPrevMainMenu == selectedMenu || select == false)
		{
			mCurrentMainMenu = selectedMenu ;
			mMainMenuInstance.SelectMainMenuButton(true, selectedMenu) ;
			return ;
		}
		TouchTip.Instance.Close() ;

		UpdateScreenInOut() ;

		// Support and Community activate no sub-menu here, so whatever sub-menu was open stays as
		// it is.
		switch(selectedMenu)
		{
		case GlobalEnum.MainMenus.OPTION_Setup:
			mSubMenuInstance.ActiveSubMenu(this, SUB_MENU_SETUP) ;
			break ;
		case GlobalEnum.MainMenus.OPTION_Optimize:
			mSubMenuInstance.ActiveSubMenu(this, SUB_MENU_OPTIMIZE) ;
			break ;
		}
	}

	public override void OnSubMenuSelected(GlobalEnum.SubMenus selectedMenu, bool select)
	{
		base.OnSubMenuSelected(selectedMenu, select) ;
		TouchTip.Instance.Close() ;
		switch(selectedMenu)
		{
		case GlobalEnum.SubMenus.OPTIMIZE_Preset:
			mSubMenuInstance.SelectSubMenuButton(true, GlobalEnum.SubMenus.OPTIMIZE_Preset) ;
			break;
		case GlobalEnum.SubMenus.OPTIMIZE_Play:
			mSubMenuInstance.SelectSubMenuButton(true, GlobalEnum.SubMenus.OPTIMIZE_Play) ;
			break;
		case GlobalEnum.SubMenus.OPTIMIZE_UI:
			mSubMenuInstance.SelectSubMenuButton(true, GlobalEnum.SubMenus.OPTIMIZE_UI) ;
			break;
		}
		// Runs after the switch for every sub-menu value, including ones not listed, and passes
		// the chosen page to the Optimize panel.
		m_OptimizeContents.ScreenInOut(true, true, selectedMenu) ;
	}

	/// <summary>
	/// Reads mPrevMainMenu as the panel leaving and mCurrentMainMenu as the one arriving. For
	/// example, going from Setup to Support stores Setup and keeps the Setup panel on screen while
	/// Support slides in. Going from Support to Optimize slides Support out and Optimize in on
	/// Preset.
	/// </summary>
	private void UpdateScreenInOut()
	{
		switch(mPrevMainMenu)
		{
		case GlobalEnum.MainMenus.OPTION_Setup:
			m_beforeMenuWhitUrlButton = GlobalEnum.MainMenus.OPTION_Setup ;
			if( mCurrentMainMenu != GlobalEnum.MainMenus.OPTION_Support && mCurrentMainMenu != GlobalEnum.MainMenus.OPTION_Community )
				m_SetupContents.ScreenInOut(false, true, OnAnimationEnd) ;
			break ;
		case GlobalEnum.MainMenus.OPTION_Optimize:
			m_beforeMenuWhitUrlButton = GlobalEnum.MainMenus.OPTION_Optimize ;
			if( mCurrentMainMenu != GlobalEnum.MainMenus.OPTION_Support && mCurrentMainMenu != GlobalEnum.MainMenus.OPTION_Community )
				m_OptimizeContents.ScreenInOut(false, true, OnAnimationEnd) ;
			break ;
		case GlobalEnum.MainMenus.OPTION_Support:
			m_SupportContents.ScreenInOut(false, false, OnAnimationEnd) ;
			break ;
		case GlobalEnum.MainMenus.OPTION_Community:
			m_CommunityContents.ScreenInOut(false, false, OnAnimationEnd) ;
			break ;
		}

		switch(mCurrentMainMenu)
		{
		case GlobalEnum.MainMenus.OPTION_Setup:
			m_SetupContents.ScreenInOut(true, true, OnAnimationEnd) ;
			break ;
		case GlobalEnum.MainMenus.OPTION_Optimize:
			// Optimize always opens on its Preset page. Support and Community get the same sub
			// value through that overload.
			m_OptimizeContents.ScreenInOut(true, true, GlobalEnum.SubMenus.OPTIMIZE_Preset) ;
			break ;
		case GlobalEnum.MainMenus.OPTION_Support:
			m_SupportContents.ScreenInOut(true, true, GlobalEnum.SubMenus.OPTIMIZE_Preset) ;
			break ;
		case GlobalEnum.MainMenus.OPTION_Community:
			m_CommunityContents.ScreenInOut(true, true, GlobalEnum.SubMenus.OPTIMIZE_Preset) ;
			break ;
		}
	}

	/// <summary>
	/// Completion callback shared by every ScreenInOut call that takes one. It re-enables all
	/// main-menu input whatever bActive is.
	/// </summary>
	private void OnAnimationEnd(bool bActive)
	{
		mMainMenuInstance.EnableInputAll(true) ;
	}

	public void BlockButton(GlobalEnum.MainMenus selectedMenu, bool select)
	{
		mMainMenuInstance.SelectMainMenuButton(false, selectedMenu) ;
	}

	/// <summary>
	/// Returns to the Setup or Optimize tab that was open before Support or Community: that panel
	/// slides out and the tab's panel in again. Any other stored value falls back to the Setup
	/// sub-menu.
	/// </summary>
	public void OnMainMenuSelectedWhitUrl(bool select)
	{
		// Unlike OnMainMenuSelected, the panel update runs before the same-tab check, so panels
		// animate even when the early return below is taken.
		base.OnMainMenuSelected(m_beforeMenuWhitUrlButton, select) ;
		UpdateScreenInOut() ;
		
		if(mPrevMainMenu == m_beforeMenuWhitUrlButton || select == false)
		{
			mCurrentMainMenu = m_beforeMenuWhitUrlButton ;
			mMainMenuInstance.SelectMainMenuButton(true, m_beforeMenuWhitUrlButton) ;
			return ;
		}
		TouchTip.Instance.Close() ;
		
		switch(m_beforeMenuWhitUrlButton)
		{
		case GlobalEnum.MainMenus.OPTION_Setup:
			mSubMenuInstance.ActiveSubMenu(this, SUB_MENU_SETUP) ;
			break ;
		case GlobalEnum.MainMenus.OPTION_Optimize:
			mSubMenuInstance.ActiveSubMenu(this, SUB_MENU_OPTIMIZE) ;
			break ;
		default:
			mSubMenuInstance.ActiveSubMenu(this, SUB_MENU_SETUP) ;
			break ;
		}
	}
}
