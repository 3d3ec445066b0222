/*
 * An abstract base for Unity-to-native bridges. Each subclass supplies a command key, a result key
 * and a validity check. Requests are built as '|'-joined strings by MakeRequest and sent by
 * Request. On iOS the request is written to PlayerPrefs under the command key, on Android it goes
 * through SOLVETRA_AndroidCall, and on other platforms it is only logged. The typed Request
 * methods return the Android call's value directly; on other platforms they send the request and
 * then read the result from PlayerPrefs under the result key.
 */
using UnityEngine;


public abstract class SOLVETRA_NativeBase
{
//
	protected readonly string DELIMITER = "|";
	
// Operator
	protected void LogWrite(string text) 
	{
		Debug.Log (text);
	}
	
	protected void LogWrite(string fmt, params object[] args) 
	{
		LogWrite (string.Format (fmt, args));
	}


	protected abstract string GetResultKey();
	
// Twin Social Result
	
	protected bool BoolResult
	{
		get {
			if (Application.platform == RuntimePlatform.IPhonePlayer
			    || Application.platform == RuntimePlatform.Android)
			{
				// Any stored int other than 1 reads as false, including the 0 returned for a
				// missing key.
				return (PlayerPrefs.GetInt (GetResultKey()) == 1) ? true : false;
			}
			// The editor and desktop builds get fixed defaults and never read PlayerPrefs.
			return false;
		}
	}
	
	protected int IntResult
	{
		get {
			if (Application.platform == RuntimePlatform.IPhonePlayer
			    || Application.platform == RuntimePlatform.Android)
			{
				return PlayerPrefs.GetInt (GetResultKey());
			}
			return 0;
		}
	}
	
	protected float FloatResult
	{
		get {
			if (Application.platform == RuntimePlatform.IPhonePlayer
			    || Application.platform == RuntimePlatform.Android)
			{
				return PlayerPrefs.GetFloat (GetResultKey());
			}
			return 0.0f;
		}
	}
	
	protected string StringResult
	{
		get {
			if (Application.platform == RuntimePlatform.IPhonePlayer
			    || Application.platform == RuntimePlatform.Android)
			{
				return PlayerPrefs.GetString (GetResultKey());
			}
			return string.Empty;
		}
	}
	
	protected bool HasResult
	{
		get {
			// Unlike the typed getters, HasResult checks the key on every platform.
			return PlayerPrefs.HasKey (GetResultKey());
		}
	}
	
// Native Command
	protected abstract string GetCommandKey();
	
// Call Native Command
	protected abstract bool IsValid();
	

	
// Request

	protected string MakeRequest(string cmd, params object[] args)
	{
		string req = cmd;
		// Null or empty args leave the bare command. Each argument is appended through ToString
		// with the delimiter in front, so ('PLAYMUSIC', 'a', 0.5f) gives 'PLAYMUSIC|a|0.5' under a
		// culture that uses '.' for decimals. A null element throws.
		if (args != null && args.Length > 0)
		{
			for(int i = 0; i < args.Length; i++)
			{
				req += (DELIMITER + args[i].ToString());
			}
		}
		
		return req;
	}
	
	protected void Request(string request)
	{
		if (IsValid() == false)
		{
			LogWrite ("Invalid : Native Command : {0}:{1}",
			          GetCommandKey(),
			          request);
			return;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// On iOS the request is only stored under the command key, so the next request on the
			// same key overwrites it.
			PlayerPrefs.SetString (GetCommandKey(), request);
        }
		else if (Application.platform == RuntimePlatform.Android) 
		{
			if (IsValid() == false)
			{
				LogWrite ("Invalid : Native Command : {0}:{1}",
				          GetCommandKey(),
				          request);
				return;
			}		
			Debug.Log("&& Request - " + GetCommandKey() + request);
			SOLVETRA_AndroidCall.Instance.RequestCommand(GetCommandKey(), request);
		}
		else
		{
			LogWrite ("Native Command : {0}:{1}",
			          GetCommandKey(),
			          request);
		}
	}
	
	protected bool RequestBool(string request)
	{
		// On Android the typed value comes back synchronously from the Java call, and PlayerPrefs
		// is not touched.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (IsValid() == false)
			{
				LogWrite ("Invalid : Native Command : {0}:{1}",
				          GetCommandKey(),
				          request);
				return false;
			}
			return SOLVETRA_AndroidCall.Instance.RequestCommandBool(GetCommandKey(), request);
		}

		// On iOS the request is stored and the result key is read at once, so the value is
		// whatever the native side has already written there. In the editor Request only logs, and
		// the getter returns false.
		Request(request);
		return BoolResult;
	}
	
	protected int RequestInt(string request)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (IsValid() == false)
			{
				LogWrite ("Invalid : Native Command : {0}:{1}",
				          GetCommandKey(),
				          request);
			 	return 0;
			}			
			return SOLVETRA_AndroidCall.Instance.RequestCommandInt(GetCommandKey(), request);
		}
		
		Request(request);
		return IntResult;
	}
	
	protected float RequestFloat(string request)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (IsValid() == false)
			{
				LogWrite ("Invalid : Native Command : {0}:{1}",
				          GetCommandKey(),
				          request);
				return 0f;
			}			
			return SOLVETRA_AndroidCall.Instance.RequestCommandFloat(GetCommandKey(), request);
		}
		
		Request(request);
		return FloatResult;
	}
	
	protected string RequestString(string request)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (IsValid() == false)
			{
				LogWrite ("Invalid : Native Command : {0}:{1}",
				          GetCommandKey(),
				          request);
              	return string.Empty;
			}			
			return SOLVETRA_AndroidCall.Instance.RequestCommandString(GetCommandKey(), request);
		}
		
		Request(request);
		return StringResult;
	}
}
