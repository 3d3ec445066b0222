using System;
using System.IO;

namespace MNS
{
	/// <summary>
	/// A session handed over from another server: its hello (HELLO_PASSED) carries the application
	/// name and the connection key that the other server gave, and the server answers WELCOME or
	/// closes it with KICK. The second constructor argument is reserved and has no effect.
	/// </summary>
	public class PassedConnector : Session
	{
		long m_ConnectionKey;

		public PassedConnector( string xml, bool reserved, string connectorName, string appName, PacketHandlerManagerBase manager, Type sendIdEnum )
			: base( xml, connectorName, appName, manager, sendIdEnum )
		{
		}

		public void ConnectTo( string ip, int port, long connectionKey )
		{
			m_ConnectionKey = connectionKey;
			Open( ip, port );
		}

		protected override short HelloId
		{
			get { return HELLO_PASSED; }
		}

		protected override void WriteHello( BinaryWriter writer )
		{
			PacketCodec.WriteValue( writer, typeof(string), m_AppName );
			PacketCodec.WriteValue( writer, typeof(long), m_ConnectionKey );
		}
	}
}
