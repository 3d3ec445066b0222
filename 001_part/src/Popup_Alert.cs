using UnityEngine;

/// <summary>
/// Content of the lobby's alert popups (PopupControl.Kind.Alert, PurchaseMusic, PurchaseAlert): the
/// title, the two lines and the labels of its AlertData. The first button reports index 0; the second, shown only when the alert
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
		if( mAlertData == null )
			mAlertData = AlertDataFromParams();

		m_Title.SetText( mAlertData.Title );
		m_Text1.SetText( mAlertData.Text1 );
		m_Text2.SetText( mAlertData.Text2 );
		m_ButtonText1.SetText( mAlertData.ButtonText );
		m_ButtonText2.SetText( mAlertData.ButtonText2 );

		m_Button1.SetValueChangedDelegate( OnButton1Clicked );
		m_Button2.SetValueChangedDelegate( OnButton2Clicked );
		m_Button2.Hide( string.IsNullOrEmpty( mAlertData.ButtonText2 ) );
	}

	/// <summary>
	/// Without AlertData the texts come from the opener's parameters: the song of a purchase
	/// (PurchaseMusic: Cancel, Buy), or the button count, title and two lines of a purchase alert
	/// (one button: OK; two: Cancel, Go store).
	/// </summary>
	AlertData AlertDataFromParams()
	{
		AddMusicInfo music = ( mParams != null && mParams.Length > 0 ) ? mParams[ 0 ] as AddMusicInfo : null;
		if( music != null )
		{
			AlertData purchase = new AlertData( GlobalData.GetString( StringDataEnum.UITEXT.PURCHASE_MUSIC ), music.title, GlobalData.GetString( StringDataEnum.UITEXT.CANCEL ) );
			purchase.Text2 = PBX_Text.ConvertNumberTo3DigitComma( music.purchase_gem_cost ) + " "
							 + GlobalData.GetString( ( music.purchase_type == 1 ) ? StringDataEnum.UITEXT.COIN : StringDataEnum.UITEXT.GEM );
			purchase.ButtonText2 = GlobalData.GetString( StringDataEnum.UITEXT.BUY );
			return purchase;
		}

		AlertData alert = new AlertData( (string)mParams[ 1 ], (string)mParams[ 2 ], GlobalData.GetString( StringDataEnum.UITEXT.OK ) );
		alert.Text2 = (string)mParams[ 3 ];
		if( (int)mParams[ 0 ] == 2 )
		{
			alert.ButtonText = GlobalData.GetString( StringDataEnum.UITEXT.CANCEL );
			alert.ButtonText2 = GlobalData.GetString( StringDataEnum.UITEXT.GO_STORE );
		}
		return alert;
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
