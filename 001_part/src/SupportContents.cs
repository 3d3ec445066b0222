using UnityEngine;

/// <summary>
/// The Support tab of the option screen.
/// </summary>
public class SupportContents : ContentsPanelBase
{
	public void Init()
	{
		mDefPosition = transform.position;
	}

	public void PreActive()
	{
	}

	/// <summary>
	/// Slides the tab; it has a single page, so the sub menu does not matter.
	/// </summary>
	public void ScreenInOut( bool screenIn, bool bLeft, GlobalEnum.SubMenus subMenu )
	{
		ScreenInOut( screenIn, bLeft, (delegateAnimationEnd)null );
	}
}
