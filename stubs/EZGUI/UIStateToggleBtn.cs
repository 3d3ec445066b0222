// Replacement of the EZ GUI toolkit for this project: UIStateToggleBtn, a button cycling through named states.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each tap advances to the next state (wrapping) and calls the value-changed delegates.
/// The state names come from the inspector in the original; here <see cref="stateNames"/> may be set
/// by the scene, and otherwise the list is taken from the first name the code sets (see SetToggleState).
/// </summary>
public class UIStateToggleBtn : AutoSpriteControlBase
{
	/// <summary>The states' names, in order. Stands in for the inspector's state list.</summary>
	public string[] stateNames;

	/// <summary>State lists assumed when the scene sets none: the first one holding a name the code sets is used.</summary>
	static readonly string[][] s_defaultStates = {
		new string[] { "Normal", "Active" },
		new string[] { "Unchecked", "Checked" },
	};

	int m_stateNum;

	public int StateNum {
		get { return m_stateNum; }
	}

	public string StateName {
		get { return ( stateNames != null && m_stateNum < stateNames.Length ) ? stateNames[m_stateNum] : m_stateNum.ToString(); }
	}

	public void SetToggleState( int s )
	{
		int count = StateCount();
		m_stateNum = count > 0 ? ( ( s % count ) + count ) % count : 0;
	}

	/// <summary>Sets the state with this name; an unknown name picks a default state list holding it, or is added to the list.</summary>
	public void SetToggleState( string stateName )
	{
		int i = IndexOf( stateName );
		if( i < 0 ) {
			if( stateNames == null || stateNames.Length == 0 ) {
				foreach( string[] pair in s_defaultStates )
					if( System.Array.IndexOf( pair, stateName ) >= 0 ) stateNames = (string[])pair.Clone();
			}
			i = IndexOf( stateName );
			if( i < 0 ) {
				List<string> names = new List<string>( stateNames ?? new string[0] );
				names.Add( stateName );
				stateNames = names.ToArray();
				i = names.Count - 1;
			}
		}
		m_stateNum = i;
	}

	/// <summary>Advances to the next state.</summary>
	public void ToggleState()
	{
		int count = StateCount();
		m_stateNum = ( m_stateNum + 1 ) % count;
	}

	protected override void OnTap()
	{
		ToggleState();
	}

	int StateCount()
	{
		return ( stateNames != null && stateNames.Length > 1 ) ? stateNames.Length : 2;
	}

	int IndexOf( string stateName )
	{
		return stateNames == null ? -1 : System.Array.IndexOf( stateNames, stateName );
	}

	public override string Describe()
	{
		string common = DescribeCommon();
		if( common != null ) return common;
		return "[toggle " + m_stateNum + " " + StateName + "]";
	}
}
