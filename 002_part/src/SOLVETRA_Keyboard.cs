using UnityEngine;

/// <summary>
/// Receives the native keyboard's callbacks by method name: "show|canceled" when it is shown or
/// hidden, and the text typed so far.
/// </summary>
public class SOLVETRA_Keyboard : SOLVETRA_NativeCallbackBase {

	public delegate void KeyboardShowDelegate(bool show, bool isCanceled);
	public static KeyboardShowDelegate OnKeyboardShowEvent = null;

	public delegate void KeyboardInputDelegate(string text);
	public static KeyboardInputDelegate OnKeyboardInputEvent = null;

	/// <summary>
	/// A keyboard hidden on the native side is no longer open, so the helper accepts the next Open.
	/// </summary>
	private void TriggerKeyboardShow(string msg)
	{
		bool show = ParseTo<bool>(0, msg, false);
		bool isCanceled = ParseTo<bool>(1, msg, false);
		LogWrite("TriggerKeyboardShow:{0},{1}", show, isCanceled);
		if (!show)
		{
			SOLVETRA_KeyboardHelper.Instance.IsOpenKeyboard = false;
		}
		if (OnKeyboardShowEvent != null)
		{
			OnKeyboardShowEvent(show, isCanceled);
		}
	}

	private void TriggerKeyboardInput(string text)
	{
		LogWrite("TriggerKeyboardInput:{0}", text);
		if (OnKeyboardInputEvent != null)
		{
			OnKeyboardInputEvent(text);
		}
	}
}
