using UnityEngine;

/// <summary>
/// The Optimize tab of the option screen, with its Preset, Play and UI pages.
/// </summary>
public class OptimizeContents : ContentsPanelBase
{
	public void Init()
	{
		mDefPosition = transform.position;
	}

	public void PreActive()
	{
	}

	/// <summary>
	/// Slides the tab for the given page.
	/// </summary>
	public void ScreenInOut( bool screenIn, bool bLeft, GlobalEnum.SubMenus subMenu )
	{
		ScreenInOut( screenIn, bLeft, (delegateAnimationEnd)null );
	}
}
