// Replacement of the EZ GUI toolkit for this project: IUIObject, the interface of every control, and its value-changed delegate.
using UnityEngine;

/// <summary>Called when a control's value changes (a tap on a button, a toggle's new state, a radio's new value).</summary>
public delegate void EZValueChangedDelegate( IUIObject obj );

public interface IUIObject
{
	/// <summary>A disabled control ignores taps.</summary>
	bool controlIsEnabled { get; set; }

	GameObject gameObject { get; }
	Transform transform { get; }

	void SetValueChangedDelegate( EZValueChangedDelegate del );
	void AddValueChangedDelegate( EZValueChangedDelegate del );
	void RemoveValueChangedDelegate( EZValueChangedDelegate del );

	/// <summary>Host-only hook (not toolkit API): a press and release on the control.</summary>
	void Tap();

	/// <summary>Host-only hook (not toolkit API): a short state string for the host's screen command.</summary>
	string Describe();
}
