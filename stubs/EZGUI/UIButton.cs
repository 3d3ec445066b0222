// Replacement of the EZ GUI toolkit for this project: UIButton, a push button with a control state.
using UnityEngine;

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE
	{
		NORMAL,
		OVER,
		ACTIVE,
		DISABLED
	}

	protected CONTROL_STATE m_ctrlState = CONTROL_STATE.NORMAL;

	public CONTROL_STATE controlState {
		get { return m_ctrlState; }
	}

	/// <summary>DISABLED also disables the control; any other state enables it.</summary>
	public void SetControlState( CONTROL_STATE s )
	{
		m_ctrlState = s;
		m_controlIsEnabled = ( s != CONTROL_STATE.DISABLED );
	}

	public override bool controlIsEnabled {
		get { return m_controlIsEnabled; }
		set {
			m_controlIsEnabled = value;
			if( !value )
				m_ctrlState = CONTROL_STATE.DISABLED;
			else if( m_ctrlState == CONTROL_STATE.DISABLED )
				m_ctrlState = CONTROL_STATE.NORMAL;
		}
	}

	/// <summary>A press (ACTIVE) and release: the button is NORMAL again when the delegates run.</summary>
	protected override void OnTap()
	{
		m_ctrlState = CONTROL_STATE.NORMAL;
	}

	public override string Describe()
	{
		if( m_hidden ) return "[hidden]";
		if( m_ctrlState == CONTROL_STATE.DISABLED || !m_controlIsEnabled ) return "[disabled]";
		return "[button " + m_ctrlState + "]";
	}
}
