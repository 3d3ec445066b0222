// Replacement of the EZ GUI toolkit for this project: UIRadioBtn, a button holding an on/off value.
using UnityEngine;

public class UIRadioBtn : AutoSpriteControlBase
{
	bool m_value;

	public bool Value {
		get { return m_value; }
		set { m_value = value; }
	}

	/// <summary>A tap selects the button (a selected radio button stays selected).</summary>
	protected override void OnTap()
	{
		m_value = true;
	}

	public override string Describe()
	{
		string common = DescribeCommon();
		if( common != null ) return common;
		return m_value ? "[radio on]" : "[radio off]";
	}
}
