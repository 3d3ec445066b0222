using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lobby's main menu bar: it holds the menus of the current contents and tells the contents
/// when the bar has been activated.
/// </summary>
public class GUI_MainMenu : UnityBehaviour
{
	List<GlobalEnum.MainMenus>	mMenus			= new List<GlobalEnum.MainMenus>();
	MenuContentsBase			mOwner			= null;
	GlobalEnum.MainMenus		mSelectedMenu	= GlobalEnum.MainMenus.None;
	bool						mEnableInput	= true;

	public void DoInit()
	{
		gameObject.SetActiveRecursively( false );
	}

	public void InitMenus( List<GlobalEnum.MainMenus> menus )
	{
		mMenus = menus;
		mSelectedMenu = GlobalEnum.MainMenus.None;
	}

	/// <summary>
	/// Shows the bar for the given contents; with no animation the activation is finished at once.
	/// </summary>
	public void ActiveMainMenu( MenuContentsBase owner, GlobalEnum.MainMenus[] menus )
	{
		mOwner = owner;
		gameObject.SetActiveRecursively( true );

		mOwner.OnMainMenuActivation( true, false );
		mOwner.OnMainMenuActivation( true, true );
	}

	public void SelectMainMenuButton( bool select, GlobalEnum.MainMenus menu )
	{
		if( select )
			mSelectedMenu = menu;
		else if( mSelectedMenu == menu )
			mSelectedMenu = GlobalEnum.MainMenus.None;
	}

	public void EnableInputAll( bool enable )
	{
		mEnableInput = enable;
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
}
