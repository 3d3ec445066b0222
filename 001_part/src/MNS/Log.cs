namespace MNS
{
	/// <summary>
	/// Where the library writes its log lines; nothing is written while _Log is unset.
	/// </summary>
	public class Log
	{
		public delegate void _LogDelegate( object msg );

		public static _LogDelegate _Log;

		internal static void Write( object msg )
		{
			_LogDelegate log = _Log;
			if( log != null )
			{
				log( msg );
			}
		}
	}
}
