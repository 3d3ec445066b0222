using UnityEngine;

/// <summary>
/// The Optimize tab of the option screen, with its Preset, Play and UI pages: the preset
/// (GlobalEnum.OPTIMIZE) and the options it sets, which the lobby and the play scene read, and the
/// speed (PopupSpeedSetting). Changing one option by hand makes the preset CUSTOM.
/// </summary>
public class OptimizeContents : ContentsPanelBase
{
	public GameObject		m_PresetPage;
	public UIRadioBtn[]		m_Presets;
	public GameObject		m_PlayPage;
	public UIStateToggleBtn	m_Effect;
	public UIButton			m_Speed;
	public FT_Text			m_SpeedText;
	public GameObject		m_UIPage;
	public UIStateToggleBtn	m_Animation;
	public UIStateToggleBtn	m_Image;

	public void Init()
	{
		mDefPosition = transform.position;

		GUI_OptimizePresetPopup.InitPresets( m_Presets, UpdateData );
		m_Effect.SetValueChangedDelegate( OnOptionClicked );
		m_Animation.SetValueChangedDelegate( OnOptionClicked );
		m_Image.SetValueChangedDelegate( OnOptionClicked );
		m_Speed.SetValueChangedDelegate( OnSpeedClicked );
	}

	public void PreActive()
	{
		UpdateData();
	}

	/// <summary>
	/// Slides the tab in with the given page.
	/// </summary>
	public void ScreenInOut( bool screenIn, bool bLeft, GlobalEnum.SubMenus subMenu )
	{
		ScreenInOut( screenIn, bLeft, null );

		m_PresetPage.SetActiveRecursively( subMenu == GlobalEnum.SubMenus.OPTIMIZE_Preset );
		m_PlayPage.SetActiveRecursively( subMenu == GlobalEnum.SubMenus.OPTIMIZE_Play );
		m_UIPage.SetActiveRecursively( subMenu == GlobalEnum.SubMenus.OPTIMIZE_UI );
		UpdateData();
	}

	void UpdateData()
	{
		GlobalData data = GlobalData.Instance;
		GUI_OptimizePresetPopup.ShowPresets( m_Presets );
		m_Effect.SetToggleState( data.OptionEffect ? "Active" : "Normal" );
		m_Animation.SetToggleState( data.OptionAnimation ? "Active" : "Normal" );
		m_Image.SetToggleState( data.OptionImage ? "Active" : "Normal" );
		m_SpeedText.SetText( data.OptionSpeed.ToString() );
	}

	void OnOptionClicked( IUIObject obj )
	{
		GlobalData data = GlobalData.Instance;
		data.OptionEffect = ( m_Effect.StateName == "Active" );
		data.OptionAnimation = ( m_Animation.StateName == "Active" );
		data.OptionImage = ( m_Image.StateName == "Active" );
		data.SetOptimize( GlobalEnum.OPTIMIZE.CUSTOM );
		UpdateData();
	}

	void OnSpeedClicked( IUIObject obj )
	{
		GUI_Main.Instance.Popup( PopupControl.Kind.SpeedSetting, OnSpeedSettingClosed );
	}

	void OnSpeedSettingClosed( int btnIndex, PopupControl.Kind kind )
	{
		UpdateData();
	}
}
