using UnityEngine;

/// <summary>
/// Content of the SignUp_Check popup: the box the player ticks before the account is registered,
/// and the buttons of PopupBase. getParams gives the box's state, "Checked" or "Unchecked".
/// </summary>
public class PopupSignUpCheck : PopupBase
{
	public UIStateToggleBtn	m_Check;

	public override void Init( delegateOnClicked handler )
	{
		base.Init( handler );
		m_Check.SetToggleState( "Unchecked" );
	}

	public override object[] getParams()
	{
		return new object[] { m_Check.StateName };
	}
}
