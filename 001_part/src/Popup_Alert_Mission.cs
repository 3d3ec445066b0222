using UnityEngine;

/// <summary>
/// The alert that tells the player the missions have been renewed; its OK hides it and calls
/// m_okHandle.
/// </summary>
public class Popup_Alert_Mission : UnityBehaviour
{
	public delegate void CloseDelegate();

	public CloseDelegate m_okHandle = null;

	public FT_Text	m_Text;
	public UIButton	m_OK;

	protected override void DoAwake()
	{
		m_OK.SetValueChangedDelegate( OnOKClicked );
	}

	public void Show()
	{
		m_Text.SetText( GlobalData.GetString( StringDataEnum.UITEXT.MISSION_REFRESH_NOTICE ) );
		gameObject.SetActiveRecursively( true );
	}

	void OnOKClicked( IUIObject obj )
	{
		gameObject.SetActiveRecursively( false );

		if( m_okHandle != null )
			m_okHandle();
	}
}
