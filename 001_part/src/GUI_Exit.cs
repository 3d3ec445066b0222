using UnityEngine;

/// <summary>
/// The exit popup of the back key ("_Android/GUI_Exit"), in the lobby and in play. Yes ends the app
/// through PB_Application; No hides the popup.
/// </summary>
public class GUI_Exit : GUIBehaviour
{
	public FT_Text	m_Text;
	public UIButton	m_Yes;
	public UIButton	m_No;
	public FT_Text	m_YesText;
	public FT_Text	m_NoText;

	public override int GetGUIType()
	{
		return (int)GlobalEnum.GUIType.AndroidExit;
	}

	protected override void DoAwake()
	{
		m_Yes.SetValueChangedDelegate( OnYesClicked );
		m_No.SetValueChangedDelegate( OnNoClicked );
	}

	protected override void PreActivation()
	{
		m_Text.SetText( GlobalData.GetString( StringDataEnum.UITEXT.EXIT_GAME ) );
		m_YesText.SetText( GlobalData.GetString( StringDataEnum.UITEXT.EXIT_YES ) );
		m_NoText.SetText( GlobalData.GetString( StringDataEnum.UITEXT.EXIT_NO ) );

		base.PreActivation();
	}

	void OnYesClicked( IUIObject obj )
	{
		PB_Application.ForcedAppExit();
	}

	void OnNoClicked( IUIObject obj )
	{
		gameObject.SetActiveRecursively( false );
	}
}
