/*
 * A singleton that sends a TapJoy Show command carrying user, login, nickname and placement fields
 * on its own command key.
 */
using UnityEngine;

public class SOLVETRA_TapJoy_Helper : SOLVETRA_NativeBase {


	// Singleton
	public SOLVETRA_TapJoy_Helper ()
	{
	}
	private static SOLVETRA_TapJoy_Helper _Instance = null;
	public static SOLVETRA_TapJoy_Helper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_TapJoy_Helper ();
			return _Instance;
		}
	}

	protected enum eSOLVETRAIgawTapJoyCommand
	{
		Init,
		Show,
	}

	public void Show(string usn,string isLogin, string nickname,string placementName)
	{
		// Example: Show('u1', '1', 'nick', 'main') sends 'Show|u1|1|nick|main'. Here isLogin is
		// already a string, so its text is passed through unchanged.
		Request (MakeRequest (eSOLVETRAIgawTapJoyCommand.Show.ToString (),
		                      usn,
		                      isLogin,
		                      nickname,
		                      placementName));
	}



	//==========================================================================

	#region implemented abstract members of SOLVETRA_NativeBase
	
	protected override string GetCommandKey ()
	{
		return "SOLVETRATapJoyCommand";
	}
	
	protected override string GetResultKey ()
	{
		return "SOLVETRATapJoyResult";
	}
	
	protected override bool IsValid ()
	{
		return true;
	}
	#endregion
}
