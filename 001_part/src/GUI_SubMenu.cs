using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lobby's sub menu bar with its back/home button: it holds the sub menus of the current
/// contents and tells the contents when the bar has been activated. Home returns to the Home screen.
/// </summary>
public class GUI_SubMenu : UnityBehaviour
{
	public BackButtonControl	m_BackButton;

	List<GlobalEnum.SubMenus>	mMenus			= new List<GlobalEnum.SubMenus>();
	MenuContentsBase			mOwner			= null;
	GlobalEnum.SubMenus			mSelectedMenu	= GlobalEnum.SubMenus.None;

	public void DoInit()
	{
		if( m_BackButton != null )
			m_BackButton.Initialize();
		gameObject.SetActiveRecursively( false );
	}

	public void InitMenus( List<GlobalEnum.SubMenus> menus )
	{
		mMenus = menus;
		mSelectedMenu = GlobalEnum.SubMenus.None;
	}

	/// <summary>
	/// Shows the bar for the given contents; with no animation the activation is finished at once.
	/// </summary>
	public void ActiveSubMenu( MenuContentsBase owner, GlobalEnum.SubMenus[] menus )
	{
		mOwner = owner;
		gameObject.SetActiveRecursively( true );

		mOwner.OnSubMenuActivation( true, false );
		mOwner.OnSubMenuActivation( true, true );
	}

	public void SelectSubMenuButton( bool select, GlobalEnum.SubMenus menu )
	{
		if( select )
			mSelectedMenu = menu;
		else if( mSelectedMenu == menu )
			mSelectedMenu = GlobalEnum.SubMenus.None;
	}

	/// <summary>
	/// True shows the button as Back, false as Home.
	/// </summary>
	public void BackButtonState( bool bUseBack )
	{
		m_BackButton.ActiveButton( bUseBack, OnBackClicked );
	}

	/// <summary>
	/// Home leaves the contents: the contents choice is cleared so that the next Home tab decides it.
	/// </summary>
	void OnBackClicked( bool isHome )
	{
		if( isHome )
		{
			GlobalData.Instance.g_ActiveContents = GlobalEnum.ContentsSub.None;
			GUI_Main.Instance.ActiveGUI( GlobalEnum.GUIType.Home, true );
		}
	}

	public void Close()
	{
		mOwner = null;
		gameObject.SetActiveRecursively( false );
	}
}
