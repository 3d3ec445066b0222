// Replacement of the EZ GUI toolkit for this project: POINTER_INFO, the pointer event handed to a control's input delegates.

/// <summary>Called with each pointer event on a control (press, release, tap).</summary>
public delegate void EZInputDelegate( ref POINTER_INFO ptr );

public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE,
		PRESS,
		RELEASE,
		TAP,
	}

	public INPUT_EVENT evt;
}
