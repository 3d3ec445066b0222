/*
 * A singleton that sends ad-wall, message-toggle and chat-view commands. MakeRequest joins the
 * arguments with '|' after the command name.
 */
using UnityEngine;

public class SOLVETRA_IgawAdpopcorn_Helper : SOLVETRA_NativeBase
{
// Singleton
	public SOLVETRA_IgawAdpopcorn_Helper ()
	{
	}
	private static SOLVETRA_IgawAdpopcorn_Helper _Instance = null;
	public static SOLVETRA_IgawAdpopcorn_Helper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_IgawAdpopcorn_Helper ();
			return _Instance;
		}
	}

// Native Command
	protected enum eSOLVETRAIgawAdpopcornCommand
	{
		ShowAdPopcorn,
		MessageOnOff,
		ShowJiver
	}


	//----IGAW AdPopcorn
	public void ShowAdpopcorn(string usn,byte isLogin, string nickname)
	{
		// isLogin is a byte, so ToString gives digits. For example, usn 'u1', isLogin 1 and
		// nickname 'nick' produce 'ShowAdPopcorn|u1|1|nick'.
		Request(MakeRequest(eSOLVETRAIgawAdpopcornCommand.ShowAdPopcorn.ToString(),
		                                     usn,
		                                     isLogin,
		                                     nickname));
	}

	//Message_On_Off
	public void MessageOnOff(bool state)
	{
		string _state;
		
		// bool.ToString would give 'True' or 'False'; this branch sends lowercase text instead, as
		// in 'MessageOnOff|false'.
		if(state)
		{
			_state = "true";
		}
		
		else
		{
			_state = "false";
		}
		
		Request (MakeRequest (eSOLVETRAIgawAdpopcornCommand.MessageOnOff.ToString (), _state));
	}

	//----IGAW Jiver
	public void ShowJiver(string userName)
	{
		// Any '|' inside userName becomes one more field separator in the request string.
		Request(MakeRequest(eSOLVETRAIgawAdpopcornCommand.ShowJiver.ToString(),
		                                     userName));
	}

	#region implemented abstract members of SOLVETRA_NativeBase
	
	protected override string GetCommandKey ()
	{
		return "SOLVETRAIgawAdpopcornCommand";
	}
	
	protected override string GetResultKey ()
	{
		return "SOLVETRAIgawAdpopcornResult";
	}
	
	protected override bool IsValid ()
	{
		return true;
	}
	#endregion
}
