using UnityEngine;

/// <summary>
/// Optimize preset popup of the Play scene: the same presets as the option screen's Preset page.
/// </summary>
public class GUI_OptimizePresetPopup : UnityBehaviour
{
	public delegate void delegatePresetChanged();

	/// <summary>
	/// One button a preset, in the order of GlobalEnum.OPTIMIZE.
	/// </summary>
	public UIRadioBtn[]	m_Presets;
	public UIButton		m_btnClose;

	/// <summary>
	/// Shows the current preset; a preset tapped is set at once, and Close ends the popup.
	/// </summary>
	public void Init()
	{
		InitPresets( m_Presets, null );
		m_btnClose.SetValueChangedDelegate( OnCloseClicked );
		ShowPresets( m_Presets );
	}

	public void Rotate(int nAngle)
	{
		transform.localEulerAngles = new Vector3(0, 0, nAngle);
	}

	/// <summary>
	/// A tap on presets[i] sets preset i, shows it chosen and calls changed (when given).
	/// </summary>
	public static void InitPresets( UIRadioBtn[] presets, delegatePresetChanged changed )
	{
		for( int i = 0; i < presets.Length; ++i )
		{
			GlobalEnum.OPTIMIZE preset = (GlobalEnum.OPTIMIZE)i;
			presets[ i ].SetValueChangedDelegate( delegate( IUIObject obj ) {
				GlobalData.Instance.SetOptimize( preset );
				ShowPresets( presets );
				if( changed != null )
					changed();
			} );
		}
	}

	public static void ShowPresets( UIRadioBtn[] presets )
	{
		for( int i = 0; i < presets.Length; ++i )
			presets[ i ].Value = ( i == (int)GlobalData.Instance.OptionOptimize );
	}

	void OnCloseClicked( IUIObject obj )
	{
		gameObject.SetActiveRecursively( false );
		Destroy( gameObject );
	}
}
