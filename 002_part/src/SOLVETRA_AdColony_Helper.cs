/*
 * A singleton that sends init and show commands on its own native command key, using the enum
 * member's name as the command string.
 */
using UnityEngine;

public class SOLVETRA_AdColony_Helper : SOLVETRA_NativeBase
{
	// Singleton
	public SOLVETRA_AdColony_Helper ()
	{
	}
	private static SOLVETRA_AdColony_Helper _Instance = null;
	public static SOLVETRA_AdColony_Helper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_AdColony_Helper ();
			return _Instance;
		}
	}

	protected enum eSOLVETRAAdColonyCommand
	{
		init,
		show
	}

	public void init()
	{
		Request (eSOLVETRAAdColonyCommand.init.ToString());
	}


	public void show()
	{
		Request(eSOLVETRAAdColonyCommand.show.ToString());
		// The error-level log marks every show request in the console, even in the editor, where
		// Request only logs.
		Debug.LogError("Call AdColony");
	}

	#region implemented abstract members of SOLVETRA_NativeBase
	
	protected override string GetCommandKey ()
	{
		return "SOLVETRAAdColonyCommand";
	}
	
	protected override string GetResultKey ()
	{
		return "SOLVETRAAdColonyResult";
	}
	
	protected override bool IsValid ()
	{
		return true;
	}

	#endregion
}
