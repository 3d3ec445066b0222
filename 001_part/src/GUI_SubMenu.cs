using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lobby's sub menu bar with its back/home button: one button for each sub menu of the current
/// contents, of which the contents shows those it needs. A tapped button is selected alone and
/// reported to the contents; Back or Home returns to the Home screen.
/// </summary>
public class GUI_SubMenu : UnityBehaviour
{
	public BackButtonControl	m_BackButton;

	List<MenuButton>			mButtons		= new List<MenuButton>();
	MenuContentsBase			mOwner			= null;

	public void DoInit()
	{
		m_BackButton.Initialize();
		gameObject.SetActiveRecursively( false );
	}

	/// <summary>
	/// Makes the buttons of the contents' sub menus that are not there yet, and hides every button.
	/// </summary>
	public void InitMenus( List<GlobalEnum.SubMenus> menus )
	{
		foreach( GlobalEnum.SubMenus menu in menus )
		{
			if( FindButton( menu ) == null )
				mButtons.Add( MenuButton.Create( transform, menu.ToString(), (int)menu, OnMenuSelected ) );
		}
		foreach( MenuButton button in mButtons )
		{
			button.Unselect( false );
			button.Hide( true );
		}
	}

	/// <summary>
	/// Shows the bar with the given sub menus for the contents; with no animation the activation is
	/// finished at once.
	/// </summary>
	public void ActiveSubMenu( MenuContentsBase owner, GlobalEnum.SubMenus[] menus )
	{
		mOwner = owner;
		gameObject.active = true;
		foreach( MenuButton button in mButtons )
			button.Hide( System.Array.IndexOf( menus, (GlobalEnum.SubMenus)button.m_Menu ) < 0 );

		mOwner.OnSubMenuActivation( true, false );
		mOwner.OnSubMenuActivation( true, true );
	}

	/// <summary>
	/// Lights the sub menu's button without telling the contents; selecting one unselects the others.
	/// </summary>
	public void SelectSubMenuButton( bool select, GlobalEnum.SubMenus menu )
	{
		foreach( MenuButton button in mButtons )
		{
			if( button.m_Menu == (int)menu && select )
				button.Select( false );
			else if( button.m_Menu == (int)menu || select )
				button.Unselect( false );
		}
	}

	/// <summary>
	/// Shows the back button labelled Back (true) or Home (false).
	/// </summary>
	public void BackButtonState( bool bUseBack )
	{
		m_BackButton.ActiveButton( bUseBack, OnBackClicked );
	}

	/// <summary>
	/// Back and Home both leave the contents: the contents choice is cleared so that the next Home
	/// tab decides it.
	/// </summary>
	void OnBackClicked( bool isHome )
	{
		GlobalData.Instance.g_ActiveContents = GlobalEnum.ContentsSub.None;
		GUI_Main.Instance.ActiveGUI( GlobalEnum.GUIType.Home, true );
	}

	public void Close()
	{
		mOwner = null;
		gameObject.SetActiveRecursively( false );
	}

	MenuButton FindButton( GlobalEnum.SubMenus menu )
	{
		return mButtons.Find( b => b.m_Menu == (int)menu );
	}

	void OnMenuSelected( int menu )
	{
		SelectSubMenuButton( true, (GlobalEnum.SubMenus)menu );
		if( mOwner != null )
			mOwner.OnSubMenuSelected( (GlobalEnum.SubMenus)menu, true );
	}
}
