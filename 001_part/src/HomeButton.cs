using UnityEngine;

/// <summary>
/// A Home screen menu button: a tap selects it, and the selection reports its menu to OnHomeSelect.
/// </summary>
public class HomeButton : ButtonControl
{
	public delegate void delegateHomeSelect( GlobalEnum.HomeSub menu );

	public GlobalEnum.HomeSub	m_Menu			= GlobalEnum.HomeSub.None;
	public delegateHomeSelect	OnHomeSelect	= null;

	protected override void DoAwake()
	{
		UIButton button = gameObject.GetComponent<UIButton>();
		if( button != null )
		{
			mUIObject = button;
			button.SetValueChangedDelegate( OnClicked );
		}
	}

	void OnClicked( IUIObject obj )
	{
		Select();
	}

	protected override void OnPostSelected( bool bSelect, bool notify )
	{
		if( bSelect && notify && OnHomeSelect != null )
			OnHomeSelect( m_Menu );
	}
}
