using System.Collections.Generic;

/// <summary>
/// The framework's named events. A triggered event is logged with its arguments and passed to the
/// listeners added for its name (the Title screen hears the login server's refusals this way).
/// </summary>
public static class PBX_Event
{
	public delegate void delegateEvent( params object[] args );

	static Dictionary<string, delegateEvent> s_Listeners = new Dictionary<string, delegateEvent>();

	public static void AddListener( string name, delegateEvent listener )
	{
		delegateEvent listeners;
		s_Listeners.TryGetValue( name, out listeners );
		s_Listeners[ name ] = ( listeners - listener ) + listener;
	}

	public static void RemoveListener( string name, delegateEvent listener )
	{
		delegateEvent listeners;
		if( s_Listeners.TryGetValue( name, out listeners ) )
		{
			s_Listeners[ name ] = listeners - listener;
		}
	}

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

		delegateEvent listeners;
		if( s_Listeners.TryGetValue( name, out listeners ) && listeners != null )
		{
			listeners( args );
		}
	}
}
