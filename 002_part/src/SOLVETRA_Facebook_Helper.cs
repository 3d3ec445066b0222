using UnityEngine;

/// <summary>
/// Lazily created singleton that sends Facebook commands through the native bridge under the
/// "SOLVETRAFacebookCommand" key; the SDK answers through SOLVETRA_Facebook.
/// </summary>
public class SOLVETRA_Facebook_Helper : SOLVETRA_NativeBase
{
	// Singleton
	public SOLVETRA_Facebook_Helper ()
	{
	}
	private static SOLVETRA_Facebook_Helper _Instance = null;
	public static SOLVETRA_Facebook_Helper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_Facebook_Helper ();
			return _Instance;
		}
	}

	#region implemented abstract members of SOLVETRA_NativeBase

	protected override string GetCommandKey ()
	{
		return "SOLVETRAFacebookCommand";
	}

	protected override string GetResultKey ()
	{
		return "SOLVETRAFacebookResult";
	}

	protected override bool IsValid ()
	{
		return true;
	}
	#endregion

	protected enum eSOLVETRAFacebookCommand
	{
		Authorize,
		IsAuthorized,
		Logout,
		Post
	}

	public void Authorize ()
	{
		Request (eSOLVETRAFacebookCommand.Authorize.ToString ());
	}

	/// <summary>
	/// Off the device the result is false (not authorised).
	/// </summary>
	public bool IsAuthorized ()
	{
		return RequestBool (eSOLVETRAFacebookCommand.IsAuthorized.ToString ());
	}

	public void Logout ()
	{
		Request (eSOLVETRAFacebookCommand.Logout.ToString ());
	}

	public void Post (string name, string caption, string description)
	{
		Request (MakeRequest (eSOLVETRAFacebookCommand.Post.ToString (), name, caption, description));
	}
}
