using UnityEngine;

/// <summary>
/// Receives the native Twitter SDK's answers by method name: the result of a request
/// ("response|error|message", the enum values as numbers) and a change of the login state.
/// </summary>
public class SOLVETRA_Twitter : SOLVETRA_NativeCallbackBase
{
	public enum eTwitterResponse
	{
		AUTHORIZE,
		LOGOUT,
	}

	public enum eTwitterError
	{
		NONE,
	}

	public delegate void TwitterResponseDelegate(eTwitterResponse response, eTwitterError error, string errMsg);
	public static TwitterResponseDelegate OnTwitterResponseHandler = null;

	public delegate void UpdateTwitterStateDelegate();
	public static UpdateTwitterStateDelegate UpdateTwitterStateHandler = null;

	/// <summary>
	/// A missing or unreadable field gives -1, so a malformed answer never reads as a success.
	/// </summary>
	private void TriggerTwitterResponse(string msg)
	{
		eTwitterResponse response = (eTwitterResponse)ParseTo<int>(0, msg, -1);
		eTwitterError error = (eTwitterError)ParseTo<int>(1, msg, -1);
		string errMsg = ParseTo<string>(2, msg, string.Empty);
		LogWrite("TriggerTwitterResponse:{0},{1},{2}", response, error, errMsg);
		if (OnTwitterResponseHandler != null)
		{
			OnTwitterResponseHandler(response, error, errMsg);
		}
	}

	private void TriggerUpdateTwitterState(string msg)
	{
		LogWrite("TriggerUpdateTwitterState");
		if (UpdateTwitterStateHandler != null)
		{
			UpdateTwitterStateHandler();
		}
	}
}
