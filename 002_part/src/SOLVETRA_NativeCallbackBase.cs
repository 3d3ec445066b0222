/*
 * A base MonoBehaviour for native callback receivers. It keeps its object across scene loads and
 * offers ParseTo to read fields from '|'-separated messages.
 */
using UnityEngine;
using System;

public class SOLVETRA_NativeCallbackBase : MonoBehaviour {
	// Operator
	protected static void LogWrite(string text) 
	{
		Debug.Log (text);
	}
	
	protected static void LogWrite(string fmt, params object[] args) 
	{
		LogWrite (string.Format (fmt, args));
	}

	private static readonly string[] separators = new string[] { "|" };

	void Awake()
	{
		// Without this call, the receiver would be destroyed on the next scene load.
		DontDestroyOnLoad(this);
	}

	public static T ParseTo <T>(int index, string msg, T defaultValue)
	{
		try
		{
			// Splitting keeps empty fields, so in 'a||c' index 1 is an empty string. A null msg
			// throws inside the try block and ends in defaultValue.
			string[] _str = msg.Split (separators, StringSplitOptions.None);
			if (_str.Length > 0 && index < _str.Length)
			{
				// A failed conversion, such as 'x' to bool, or a negative index is caught and
				// logged, then falls through to defaultValue, as an index past the end also does.
				return (T)Convert.ChangeType (_str[index], typeof(T));
			}
		}
		catch (Exception e)
		{
			LogWrite ("Android message parse(msg:{0} idx:{1}) exception:{2}",
			          msg,
			          index,
			          e.ToString ());
		}

		LogWrite ("Android message parse(msg:{0} idx:{1}) failed. return defaultValue:{2}",
			          msg,
			          index,
			          defaultValue);

		return defaultValue;
	}
}
