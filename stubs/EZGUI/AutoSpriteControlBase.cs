// Replacement of the EZ GUI toolkit for this project: AutoSpriteControlBase, the common part of the tappable controls.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A control: enabled flag, value-changed delegates, and the method it invokes by name on a script
/// (scriptWithMethodToInvoke / methodToInvoke, as set in the inspector).
/// </summary>
public abstract class AutoSpriteControlBase : SpriteBase, IUIObject
{
	/// <summary>The script whose method <see cref="methodToInvoke"/> is called after a tap.</summary>
	public MonoBehaviour scriptWithMethodToInvoke;
	/// <summary>Name of the method (any visibility) taking no argument or the control.</summary>
	public string methodToInvoke = "";

	protected bool m_controlIsEnabled = true;
	protected EZValueChangedDelegate changeDelegate;
	protected EZInputDelegate inputDelegate;

	public virtual bool controlIsEnabled {
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; }
	}

	public void SetValueChangedDelegate( EZValueChangedDelegate del )
	{
		changeDelegate = del;
	}

	public void AddValueChangedDelegate( EZValueChangedDelegate del )
	{
		changeDelegate += del;
	}

	public void RemoveValueChangedDelegate( EZValueChangedDelegate del )
	{
		changeDelegate -= del;
	}

	public void AddInputDelegate( EZInputDelegate del )
	{
		inputDelegate += del;
	}

	/// <summary>
	/// Host-only hook (not toolkit API): what a press and release on the control does. Ignored when
	/// the control is disabled or hidden; otherwise the input delegates get PRESS, the control updates
	/// its value (<see cref="OnTap"/>), calls its value-changed delegates and its method by name, and
	/// the input delegates get TAP.
	/// </summary>
	public void Tap()
	{
		if( !Pointer( POINTER_INFO.INPUT_EVENT.PRESS, "tap" ) ) return;
		OnTap();
		ValueChanged();
		Pointer( POINTER_INFO.INPUT_EVENT.TAP, null );
	}

	/// <summary>Host-only hook (not toolkit API): a finger put down on the control and held (PRESS).</summary>
	public void Press()
	{
		Pointer( POINTER_INFO.INPUT_EVENT.PRESS, "press" );
	}

	/// <summary>Host-only hook (not toolkit API): the held finger lifted (RELEASE).</summary>
	public void Release()
	{
		Pointer( POINTER_INFO.INPUT_EVENT.RELEASE, "release" );
	}

	/// <summary>Sends the event to the input delegates; false (and logged) when the control is disabled or hidden.</summary>
	bool Pointer( POINTER_INFO.INPUT_EVENT evt, string what )
	{
		if( what != null && ( !controlIsEnabled || IsHidden() ) ) {
			Debug.Log( "[EZGUI] " + what + " ignored: " + name + " " + Describe() );
			return false;
		}
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.evt = evt;
		if( inputDelegate != null )
			inputDelegate( ref ptr );
		return true;
	}

	/// <summary>The control's own reaction to a tap, before the delegates run.</summary>
	protected virtual void OnTap()
	{
	}

	protected void ValueChanged()
	{
		if( changeDelegate != null )
			changeDelegate( this );
		InvokeMethod();
	}

	void InvokeMethod()
	{
		if( scriptWithMethodToInvoke == null || string.IsNullOrEmpty( methodToInvoke ) ) return;

		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for( Type t = scriptWithMethodToInvoke.GetType(); t != null; t = t.BaseType ) {
			foreach( MethodInfo m in t.GetMethods( flags ) ) {
				if( m.Name != methodToInvoke ) continue;
				ParameterInfo[] ps = m.GetParameters();
				if( ps.Length == 0 ) {
					m.Invoke( scriptWithMethodToInvoke, null );
					return;
				}
				if( ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType( this ) ) {
					m.Invoke( scriptWithMethodToInvoke, new object[] { this } );
					return;
				}
			}
		}
		Debug.LogWarning( "[EZGUI] " + name + ": no method " + methodToInvoke + " on " + scriptWithMethodToInvoke.GetType().Name );
	}

	/// <summary>"[hidden]", "[disabled]" or null when the control is shown and enabled.</summary>
	protected string DescribeCommon()
	{
		if( m_hidden ) return "[hidden]";
		if( !controlIsEnabled ) return "[disabled]";
		return null;
	}
}
