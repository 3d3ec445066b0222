using UnityEngine;

/// <summary>
/// The Support tab of the option screen: the terms and the privacy policy, opened in the browser.
/// </summary>
public class SupportContents : ContentsPanelBase
{
	public UIButton	m_Terms;
	public UIButton	m_Privacy;

	public void Init()
	{
		mDefPosition = transform.position;

		m_Terms.SetValueChangedDelegate( OnTermsClicked );
		m_Privacy.SetValueChangedDelegate( OnPrivacyClicked );
	}

	public void PreActive()
	{
	}

	/// <summary>
	/// Slides the tab; it has a single page, so the sub menu does not matter.
	/// </summary>
	public void ScreenInOut( bool screenIn, bool bLeft, GlobalEnum.SubMenus subMenu )
	{
		ScreenInOut( screenIn, bLeft, null );
	}

	void OnTermsClicked( IUIObject obj )
	{
		Application.OpenURL( "http://policies.example/policies/?lang=" + ( Application.systemLanguage == SystemLanguage.Korean ? "kr" : "en" ) );
	}

	void OnPrivacyClicked( IUIObject obj )
	{
		Application.OpenURL( "http://policy.rhythmgame.example/policies/?lang=kr&type=privacy" );
	}
}
