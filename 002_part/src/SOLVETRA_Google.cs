/*
 * Logs a native test callback and raises OnTestDelegate when one is assigned. TriggerTest is
 * private, so it is reached by name.
 */
using UnityEngine;

public class SOLVETRA_Google : SOLVETRA_NativeCallbackBase
{
	public delegate void TestDelegate();
	public static TestDelegate OnTestDelegate = null;
	private void TriggerTest()
	{
        Debug.Log("*************[Unity : SOLVETRA_Google] TriggerTest");
        if (OnTestDelegate != null)
        {
            OnTestDelegate();
        }
	}
}
