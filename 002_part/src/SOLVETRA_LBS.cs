using UnityEngine;

/// <summary>
/// Receives the native location (LBS) callback by method name: the location text that goes with
/// the next play result.
/// </summary>
public class SOLVETRA_LBS : SOLVETRA_NativeCallbackBase
{
	public delegate void LBSEventDelegate(string location);
	public static LBSEventDelegate OnLBSEvent = null;

	private void TriggerLBSEvent(string msg)
	{
		LogWrite("TriggerLBSEvent:{0}", msg);
		if (OnLBSEvent != null)
		{
			OnLBSEvent(msg);
		}
	}
}
