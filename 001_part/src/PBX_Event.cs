
/// <summary>
/// The framework's named events. Nothing in the game listens to them, so a triggered event is
/// logged with its arguments.
/// </summary>
public static class PBX_Event
{
	public static void TriggerEvent( string name, params object[] args )
	{
		string text = name;
		if( args != null )
		{
			for( int i = 0; i < args.Length; ++i )
			{
				text += " " + args[ i ];
			}
		}
		PBX_LOG.LogDebug( "[PBX_Event] {0}", text );
	}
}
