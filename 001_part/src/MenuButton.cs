using UnityEngine;

/// <summary>
/// A button of the lobby's main or sub menu bar, made by the bar for one menu (m_Menu holds the
/// GlobalEnum.MainMenus or SubMenus value). A tap selects it, and the selection reports the menu to
/// OnMenuSelect; input is off while its click highlight plays.
/// </summary>
public class MenuButton : ButtonControl
{
	public delegate void delegateMenuSelect( int menu );

	public int					m_Menu			= 0;
	public delegateMenuSelect	OnMenuSelect	= null;

	/// <summary>
	/// A hidden button named after its menu, under the bar.
	/// </summary>
	public static MenuButton Create( Transform bar, string name, int menu, delegateMenuSelect onSelect )
	{
		GameObject go = new GameObject( name );
		go.transform.parent = bar;
		go.AddComponent<UIButton>().Hide( true );

		MenuButton button = go.AddComponent<MenuButton>();
		button.m_Menu = menu;
		button.OnMenuSelect = onSelect;
		return button;
	}

	protected override void DoAwake()
	{
		UIButton button = gameObject.GetComponent<UIButton>();
		mUIObject = button;
		button.SetValueChangedDelegate( OnClicked );
	}

	public void Hide( bool hide )
	{
		gameObject.GetComponent<UIButton>().Hide( hide );
	}

	public override void EnableInput( bool enable )
	{
		mUIObject.controlIsEnabled = enable;
	}

	void OnClicked( IUIObject obj )
	{
		Select();
	}

	protected override void OnPostSelected( bool bSelect, bool notify )
	{
		if( bSelect && notify && OnMenuSelect != null )
			OnMenuSelect( m_Menu );
	}
}
