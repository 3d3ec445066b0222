using UnityEngine;

/// <summary>
/// The Setup tab of the option screen: the portrait/landscape choice.
/// </summary>
public class SetupContents : ContentsPanelBase
{
	public OptionControl m_DisplayControl;

	public void Init()
	{
		mDefPosition = transform.position;
	}

	public void PreActive()
	{
		m_DisplayControl.ActiveControl();
	}
}
