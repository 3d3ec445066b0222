// Stand-in of the servers' side of an MNS session: a TCP listener on loopback and its connections, in
// the frames of MNS.Session (int length, short id, payload; negative ids are the session's own frames).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MNS;

namespace ServerStandIn
{
	/// <summary>
	/// One client's connection. Frames go out under a lock, so another connection's thread may kick it.
	/// </summary>
	public sealed class Connection
	{
		readonly TcpClient m_Client;
		readonly NetworkStream m_Stream;
		readonly object m_WriteLock = new object();

		public User User;
		public bool Kicked;

		public Connection( TcpClient client )
		{
			m_Client = client;
			m_Stream = client.GetStream();
		}

		public void Send( object packet )
		{
			PacketAttribute attribute = PacketHandlerManagerBase.GetPacketAttribute( packet.GetType() );
			SendFrame( PacketHandlerManagerBase.ToId( attribute.Id ), PacketCodec.Serialize( packet ) );
		}

		public void SendFrame( short id, byte[] payload )
		{
			byte[] frame = new byte[6 + payload.Length];
			BitConverter.GetBytes( 2 + payload.Length ).CopyTo( frame, 0 );
			BitConverter.GetBytes( id ).CopyTo( frame, 4 );
			payload.CopyTo( frame, 6 );
			lock( m_WriteLock )
			{
				try
				{
					m_Stream.Write( frame, 0, frame.Length );
				}
				catch( Exception )
				{
					// The client is gone; its read loop ends the connection.
				}
			}
		}

		/// <summary>
		/// Ends the session with a reason: the KICK frame, then no more output. The client closes.
		/// </summary>
		public void Kick( DisconnectErrorCode code, string reason )
		{
			Servers.Log( "kick " + (User != null ? User.nickname : "a client") + ": " + code );
			MemoryStream payload = new MemoryStream();
			using( BinaryWriter writer = new BinaryWriter( payload ) )
			{
				PacketCodec.WriteValue( writer, typeof(int), (int)code );
				PacketCodec.WriteValue( writer, typeof(string), reason );
			}
			SendFrame( Session.KICK, payload.ToArray() );
			Kicked = true;
			try
			{
				m_Client.Client.Shutdown( SocketShutdown.Send );
			}
			catch( Exception )
			{
			}
		}

		public void Close()
		{
			m_Client.Close();
		}

		internal bool Read( out short id, out byte[] payload )
		{
			id = 0;
			payload = null;
			byte[] header = new byte[6];
			if( !ReadExactly( header ) )
			{
				return false;
			}
			int length = BitConverter.ToInt32( header, 0 );
			if( length < 2 || length > 1024 * 1024 )
			{
				return false;
			}
			id = BitConverter.ToInt16( header, 4 );
			payload = new byte[length - 2];
			return ReadExactly( payload );
		}

		bool ReadExactly( byte[] buffer )
		{
			int read = 0;
			while( read < buffer.Length )
			{
				int n = m_Stream.Read( buffer, read, buffer.Length - read );
				if( n <= 0 )
				{
					return false;
				}
				read += n;
			}
			return true;
		}
	}

	/// <summary>
	/// A listener whose sessions open with a hello frame and then send the requests of one packet id
	/// enum. Each request is answered under the lock of the shared state, on the connection's thread.
	/// </summary>
	public abstract class Service : Listener
	{
		protected readonly ServerState State;

		Dictionary<short, Type> m_Requests = new Dictionary<short, Type>();
		List<Connection> m_Open = new List<Connection>();

		protected Service( ServerState state, Type requestIdEnum )
		{
			State = state;
			foreach( Type type in requestIdEnum.Assembly.GetTypes() )
			{
				PacketAttribute attribute = PacketHandlerManagerBase.GetPacketAttribute( type );
				if( attribute != null && attribute.Id != null && attribute.Id.GetType() == requestIdEnum )
				{
					m_Requests[PacketHandlerManagerBase.ToId( attribute.Id )] = type;
				}
			}
		}

		public override void Stop()
		{
			base.Stop();
			lock( m_Open )
			{
				foreach( Connection c in m_Open )
				{
					c.Close();
				}
			}
		}

		protected List<Connection> OpenConnections()
		{
			lock( m_Open )
			{
				return new List<Connection>( m_Open );
			}
		}

		protected override void Serve( TcpClient client )
		{
			client.NoDelay = true;
			Connection connection = new Connection( client );
			lock( m_Open )
			{
				m_Open.Add( connection );
			}
			Serve( connection );
		}

		void Serve( Connection c )
		{
			try
			{
				short id;
				byte[] payload;
				if( !c.Read( out id, out payload ) )
				{
					return;
				}
				lock( State )
				{
					using( BinaryReader hello = new BinaryReader( new MemoryStream( payload ) ) )
					{
						if( Hello( c, id, hello ) )
						{
							c.SendFrame( Session.WELCOME, new byte[0] );
						}
					}
				}
				while( c.Read( out id, out payload ) )
				{
					if( c.Kicked )
					{
						continue;
					}
					if( id == Session.PING )
					{
						c.SendFrame( Session.PONG, new byte[0] );
						continue;
					}
					Type type;
					if( !m_Requests.TryGetValue( id, out type ) )
					{
						Servers.Log( GetType().Name + ": unknown request id " + id );
						continue;
					}
					object request = PacketCodec.Deserialize( type, payload, 0, payload.Length );
					lock( State )
					{
						Answer( c, request );
					}
				}
			}
			catch( Exception e )
			{
				if( !m_Stopped && !(e is IOException) )
				{
					Servers.Log( GetType().Name + ": " + e );
				}
			}
			finally
			{
				c.Close();
				lock( m_Open )
				{
					m_Open.Remove( c );
				}
			}
		}

		/// <summary>
		/// Checks the session's first frame: true lets it in, or the connection is kicked.
		/// </summary>
		protected abstract bool Hello( Connection c, short id, BinaryReader hello );

		protected abstract void Answer( Connection c, object request );
	}
}
