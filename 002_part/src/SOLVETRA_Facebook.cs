using UnityEngine;

/// <summary>
/// Receives the native Facebook SDK's answers by method name: the result of a request
/// ("response|error|message", the enum values as numbers) and a change of the login state.
/// </summary>
public class SOLVETRA_Facebook : SOLVETRA_NativeCallbackBase
{
	public enum eFacebookResponse
	{
		OPEN_SESSION,
		LOGOUT,
	}

	public enum eFacebookError
	{
		NONE,
	}

	public delegate void FacebookResponseDelegate(eFacebookResponse response, eFacebookError error, string errMsg);
	public static FacebookResponseDelegate OnFacebookResponseHandler = null;

	public delegate void UpdateFacebookStateDelegate();
	public static UpdateFacebookStateDelegate UpdateFacebookStateHandler = null;

	/// <summary>
	/// A missing or unreadable field gives -1, so a malformed answer never reads as a success.
	/// </summary>
	private void TriggerFacebookResponse(string msg)
	{
		eFacebookResponse response = (eFacebookResponse)ParseTo<int>(0, msg, -1);
		eFacebookError error = (eFacebookError)ParseTo<int>(1, msg, -1);
		string errMsg = ParseTo<string>(2, msg, string.Empty);
		LogWrite("TriggerFacebookResponse:{0},{1},{2}", response, error, errMsg);
		if (OnFacebookResponseHandler != null)
		{
			OnFacebookResponseHandler(response, error, errMsg);
		}
	}

	private void TriggerUpdateFacebookState(string msg)
	{
		LogWrite("TriggerUpdateFacebookState");
		if (UpdateFacebookStateHandler != null)
		{
			UpdateFacebookStateHandler();
		}
	}
}
