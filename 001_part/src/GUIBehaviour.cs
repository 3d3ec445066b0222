using UnityEngine;

/// <summary>
/// One full screen of the GUI. Activation runs PreActivation, shows the screen, then PostActivation;
/// Deactivation runs PreDeactivation, hides the screen, then reports to its caller.
/// </summary>
public class GUIBehaviour : UnityBehaviour
{
	public delegate void delegateActiveComplete();
	public delegate void delegateDeactiveComplete();

	public virtual void DoInit()
	{
	}

	public virtual int GetGUIType()
	{
		return (int)GlobalEnum.GUIType.None;
	}

	public void Activation( delegateActiveComplete handler = null )
	{
		PreActivation();
		gameObject.SetActiveRecursively( true );
		PostActivation();

		if( handler != null )
			handler();
	}

	public virtual void Deactivation( delegateDeactiveComplete handler, int nextActiveGUI, bool showSplash )
	{
		PreDeactivation();
		gameObject.SetActiveRecursively( false );

		if( handler != null )
			handler();
	}

	protected virtual void PreActivation()
	{
	}

	protected virtual void PostActivation()
	{
	}

	protected virtual void PreDeactivation()
	{
	}
}
