using UnityEngine;
using System.IO;

/// <summary>
/// The framework's log. Writes to the Unity log and, with LOG_TO_FILE, appends each line to a file too.
/// </summary>
public static class PBX_LOG {

	public static bool LOG_TO_FILE = false;
	public static string LOG_FILE_NAME = "PBX_LOG.txt";

	public static void LogError( string text )
	{
		Debug.LogError( text );
		WriteFile( "E", text );
	}

	public static void LogWarning( string text )
	{
		Debug.LogWarning( text );
		WriteFile( "W", text );
	}

	public static void LogDebug( string fmt, params object[] args )
	{
		string text = ( args == null || args.Length == 0 ) ? fmt : string.Format( fmt, args );
		Debug.Log( text );
		WriteFile( "D", text );
	}

	static void WriteFile( string level, string text )
	{
		if( LOG_TO_FILE )
		{
			File.AppendAllText( LOG_FILE_NAME, level + " " + text + "\n" );
		}
	}
}
