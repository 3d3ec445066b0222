using UnityEngine;

/// <summary>
/// Lazily created singleton that sends Twitter commands through the native bridge under the
/// "SOLVETRATwitterCommand" key; the SDK answers through SOLVETRA_Twitter.
/// </summary>
public class SOLVETRA_Twitter_Helper : SOLVETRA_NativeBase
{
	// Singleton
	public SOLVETRA_Twitter_Helper ()
	{
	}
	private static SOLVETRA_Twitter_Helper _Instance = null;
	public static SOLVETRA_Twitter_Helper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_Twitter_Helper ();
			return _Instance;
		}
	}

	#region implemented abstract members of SOLVETRA_NativeBase

	protected override string GetCommandKey ()
	{
		return "SOLVETRATwitterCommand";
	}

	protected override string GetResultKey ()
	{
		return "SOLVETRATwitterResult";
	}

	protected override bool IsValid ()
	{
		return true;
	}
	#endregion

	protected enum eSOLVETRATwitterCommand
	{
		Authorize,
		IsAuthorized,
		LogoffAll,
		Post
	}

	public void Authorize ()
	{
		Request (eSOLVETRATwitterCommand.Authorize.ToString ());
	}

	/// <summary>
	/// Off the device the result is false (not authorised).
	/// </summary>
	public bool IsAuthorized ()
	{
		return RequestBool (eSOLVETRATwitterCommand.IsAuthorized.ToString ());
	}

	public void LogoffAll ()
	{
		Request (eSOLVETRATwitterCommand.LogoffAll.ToString ());
	}

	public void Post (string text)
	{
		Request (MakeRequest (eSOLVETRATwitterCommand.Post.ToString (), text));
	}
}
