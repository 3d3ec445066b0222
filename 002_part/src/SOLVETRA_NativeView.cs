/*
 * Logs a view-close trigger and raises the static viewCloseHandler when one is assigned.
 */
using UnityEngine;

public class SOLVETRA_NativeView : SOLVETRA_NativeCallbackBase
{
	public delegate void ViewCloseDelegate();
	public static ViewCloseDelegate viewCloseHandler = null;

	private static void viewCloseTrigger()
	{
		LogWrite("viewCloseTrigger");

		if (viewCloseHandler != null)
		{
			viewCloseHandler();
		}
	}
}
