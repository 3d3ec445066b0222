using MNS;

/// <summary>
/// The login server's session: it opens with the game version and the store's application id, and
/// takes the login replies (PID_L2C) for the login requests (PID_C2L).
/// </summary>
public class LoginServer : VersionedConnector
{
	public LoginServer( string xml, string gameVersion, short appId )
		: base( xml, "LoginConnector", "ObroRelU", gameVersion, appId, new PacketHandlerManager<LoginServer>( typeof(PID_L2C) ), typeof(PID_C2L) )
	{
	}

	/// <summary>
	/// Registers a handler for one packet type on this connector's handler manager.
	/// </summary>
	public void AddHandler<PT>( _PacketHandler<LoginServer, PT> handler )
	{
		(m_PacketHandlerManager as PacketHandlerManager<LoginServer>).AddHandler( handler );
	}
}
