// Stand-in of the Unity engine for this project: UnityEngine.Debug (standard output, and EngineHost.LogMessage).
using System;

namespace UnityEngine {

	public sealed class Debug {

		public static void Log( object message ) { Write( LogType.Log, message ); }
		public static void LogWarning( object message ) { Write( LogType.Warning, message ); }
		public static void LogError( object message ) { Write( LogType.Error, message ); }

		/// <summary>
		/// Internal in this stub, while Unity's Debug.LogException is public.
		/// </summary>
		internal static void LogException( Exception e )
		{
			Write( LogType.Exception, e );
		}

		static void Write( LogType type, object message )
		{
			string text = message == null ? "Null" : message.ToString();
			string prefix = "";
			if( type == LogType.Error || type == LogType.Exception || type == LogType.Assert ) prefix = "ERROR: ";
			else if( type == LogType.Warning ) prefix = "WARNING: ";
			Console.Out.WriteLine( prefix + text );
			EngineHost.RaiseLog( type, text );
		}
	}

	public enum LogType {
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}
}
