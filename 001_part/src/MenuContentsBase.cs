using UnityEngine;

/// <summary>
/// One contents screen of the lobby (music select, store, my info, options) loaded from the
/// "Contents/&lt;ContentsSub&gt;" prefab. It drives the shared main and sub menus and hears their
/// activation and selection.
/// </summary>
public class MenuContentsBase : UnityBehaviour
{
	protected GUI_MainMenu			mMainMenuInstance	= null;
	protected GUI_SubMenu			mSubMenuInstance	= null;
	protected GlobalEnum.MainMenus	mCurrentMainMenu	= GlobalEnum.MainMenus.None;
	protected GlobalEnum.MainMenus	mPrevMainMenu		= GlobalEnum.MainMenus.None;
	protected bool					mMainMenuSelected	= false;
	protected bool					mIsActive			= false;

	/// <summary>
	/// The prefab's instance is named after its ContentsSub, e.g. "Option(Clone)".
	/// </summary>
	public bool IsThis( GlobalEnum.ContentsSub contents )
	{
		return gameObject.name.Replace( "(Clone)", string.Empty ) == contents.ToString();
	}

	/// <summary>
	/// Opens the contents at the given position: ContentsInit sets up its menus, then PreActive.
	/// </summary>
	public void ActiveContents( GUI_MainMenu mainMenu, GUI_SubMenu subMenu, Vector3 position )
	{
		mMainMenuInstance = mainMenu;
		mSubMenuInstance = subMenu;
		mMainMenuSelected = false;

		transform.position = position;
		gameObject.SetActiveRecursively( true );
		ContentsInit();
		PreActive();
	}

	public void DeactiveContent( bool noAnimation )
	{
		mIsActive = false;
		gameObject.SetActiveRecursively( false );
		PostDeactive();
	}

	protected void activeInternal()
	{
		mIsActive = true;
	}

	/// <summary>
	/// A contents without menus of its own only has the Home button.
	/// </summary>
	protected virtual void ContentsInit()
	{
		mSubMenuInstance.BackButtonState( false );
	}

	protected virtual void PreActive()
	{
	}

	protected virtual void PostDeactive()
	{
	}

	public virtual void OnMainMenuActivation( bool bActive, bool isFinish )
	{
	}

	public virtual void OnSubMenuActivation( bool bActive, bool isFinish )
	{
	}

	public virtual void OnMainMenuSelected( GlobalEnum.MainMenus selectedMenu, bool select )
	{
		mPrevMainMenu = mCurrentMainMenu;
		mCurrentMainMenu = selectedMenu;
		mMainMenuSelected = true;
	}

	public virtual void OnSubMenuSelected( GlobalEnum.SubMenus selectedMenu, bool select )
	{
	}
}
