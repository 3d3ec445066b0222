using UnityEngine;

/// <summary>
/// Cooldown of a chip button: Active disables the button, and Tick enables it again once the
/// chip's cooldown (in seconds) has passed.
/// </summary>
public class ChipInGameCoolDown : UnityBehaviour
{
	private GlobalEnum.CHIP	m_eID = GlobalEnum.CHIP.None;
	private int				m_nCoolDown = 0;
	private IUIObject		m_Button = null;
	private float			m_fStartTime = 0.0f;
	private bool			m_bActive = false;

	public void Init(GlobalEnum.CHIP _eID, int _nCoolDown)
	{
		m_eID = _eID;
		m_nCoolDown = _nCoolDown;
		m_bActive = false;
	}

	public void Active(IUIObject _Button)
	{
		m_Button = _Button;
		m_Button.controlIsEnabled = false;
		m_fStartTime = Time.time;
		m_bActive = true;
	}

	public void Tick()
	{
		if (!m_bActive)
		{
			return;
		}

		if (Time.time - m_fStartTime >= m_nCoolDown)
		{
			m_bActive = false;
			m_Button.controlIsEnabled = true;
		}
	}
}
