/*
 * A singleton that sends a Test command on its own Google command key.
 */
using UnityEngine;

public class SOLVETRA_Google_Helper : SOLVETRA_NativeBase
{
// Singleton
	public SOLVETRA_Google_Helper ()
	{
	}
	private static SOLVETRA_Google_Helper _Instance = null;
	public static SOLVETRA_Google_Helper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_Google_Helper ();
			return _Instance;
		}
	}

//
    protected override string GetCommandKey()
	{
		return "SOLVETRAGoogleCommand";
	}
	
	protected override string GetResultKey()
	{
		return "SOLVETRAGoogleResult";
	}

	protected override bool IsValid()
	{
		return true;
	}

	protected enum eSOLVETRAGoogleCommand
	{
		Test
	}

	public void Test()
	{
        Debug.Log("*************[Unity : SOLVETRA_Google_Helper] Test");

        // The platform check skips the request in the editor and on desktop, where Request would
        // only have logged it.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.Android)
        {
            Request(eSOLVETRAGoogleCommand.Test.ToString());
        }
	}
}
