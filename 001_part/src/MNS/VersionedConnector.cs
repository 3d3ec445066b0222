using System;
using System.IO;

namespace MNS
{
	/// <summary>
	/// A session that opens with the client's version: its hello (HELLO_VERSIONED) carries the
	/// application name, the game version and the store's application id, and the server answers
	/// WELCOME or closes it with KICK (VersionCheckError). The port comes from the connector's
	/// config.
	/// </summary>
	public class VersionedConnector : Session
	{
		string m_Version;
		short m_AppId;

		public VersionedConnector( string xml, string connectorName, string appName, string version, short appId, PacketHandlerManagerBase manager, Type sendIdEnum )
			: base( xml, connectorName, appName, manager, sendIdEnum )
		{
			m_Version = version;
			m_AppId = appId;
		}

		public void ConnectTo( string host )
		{
			Open( host, m_Config.Port );
		}

		protected override short HelloId
		{
			get { return HELLO_VERSIONED; }
		}

		protected override void WriteHello( BinaryWriter writer )
		{
			PacketCodec.WriteValue( writer, typeof(string), m_AppName );
			PacketCodec.WriteValue( writer, typeof(string), m_Version );
			PacketCodec.WriteValue( writer, typeof(short), m_AppId );
		}
	}
}
