using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lobby's main menu bar: one button for each menu of the current contents, of which the
/// contents shows those it needs. A tapped button is selected alone and reported to the contents.
/// </summary>
public class GUI_MainMenu : UnityBehaviour
{
	List<MenuButton>	mButtons	= new List<MenuButton>();
	MenuContentsBase	mOwner		= null;

	public void DoInit()
	{
		gameObject.SetActiveRecursively( false );
	}

	/// <summary>
	/// Makes the buttons of the contents' menus that are not there yet, and hides every button.
	/// </summary>
	public void InitMenus( List<GlobalEnum.MainMenus> menus )
	{
		foreach( GlobalEnum.MainMenus menu in menus )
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
	/// Shows the bar with the given menus for the contents; with no animation the activation is
	/// finished at once.
	/// </summary>
	public void ActiveMainMenu( MenuContentsBase owner, GlobalEnum.MainMenus[] menus )
	{
		mOwner = owner;
		gameObject.active = true;
		foreach( MenuButton button in mButtons )
			button.Hide( System.Array.IndexOf( menus, (GlobalEnum.MainMenus)button.m_Menu ) < 0 );

		mOwner.OnMainMenuActivation( true, false );
		mOwner.OnMainMenuActivation( true, true );
	}

	/// <summary>
	/// Lights the menu's button without telling the contents; selecting one unselects the others.
	/// </summary>
	public void SelectMainMenuButton( bool select, GlobalEnum.MainMenus menu )
	{
		foreach( MenuButton button in mButtons )
		{
			if( button.m_Menu == (int)menu && select )
				button.Select( false );
			else if( button.m_Menu == (int)menu || select )
				button.Unselect( false );
		}
	}

	public void EnableInputAll( bool enable )
	{
		foreach( MenuButton button in mButtons )
			button.EnableInput( enable );
	}

	public float GetPanelHeight()
	{
		return 0.0f;
	}

	public void Close()
	{
		mOwner = null;
		gameObject.SetActiveRecursively( false );
	}

	MenuButton FindButton( GlobalEnum.MainMenus menu )
	{
		return mButtons.Find( b => b.m_Menu == (int)menu );
	}

	void OnMenuSelected( int menu )
	{
		SelectMainMenuButton( true, (GlobalEnum.MainMenus)menu );
		if( mOwner != null )
			mOwner.OnMainMenuSelected( (GlobalEnum.MainMenus)menu, true );
	}
}
