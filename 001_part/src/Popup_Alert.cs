using UnityEngine;

/// <summary>
/// Content of the lobby's alert popup (PopupControl.Kind.Alert): the title, the two lines and the
/// labels of its AlertData. The first button reports index 0; the second, shown only when the alert
/// has a second label, reports index 1.
/// </summary>
public class Popup_Alert : PopupBase
{
	public FT_Text	m_Title;
	public FT_Text	m_Text1;
	public FT_Text	m_Text2;
	public UIButton	m_Button1;
	public UIButton	m_Button2;
	public FT_Text	m_ButtonText1;
	public FT_Text	m_ButtonText2;

	public override void Init( delegateOnClicked handler )
	{
		base.Init( handler );

		m_Title.SetText( mAlertData.Title );
		m_Text1.SetText( mAlertData.Text1 );
		m_Text2.SetText( mAlertData.Text2 );
		m_ButtonText1.SetText( mAlertData.ButtonText );
		m_ButtonText2.SetText( mAlertData.ButtonText2 );

		m_Button1.SetValueChangedDelegate( OnButton1Clicked );
		m_Button2.SetValueChangedDelegate( OnButton2Clicked );
		m_Button2.Hide( string.IsNullOrEmpty( mAlertData.ButtonText2 ) );
	}

	void OnButton1Clicked( IUIObject obj )
	{
		OnContentClicked( 0 );
	}

	void OnButton2Clicked( IUIObject obj )
	{
		OnContentClicked( 1 );
	}
}
