using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace MNS
{
	/// <summary>
	/// A client session on TCP. The socket connects and reads on a thread of its own; the connect
	/// result, each received packet and the end of the session wait in a queue until Update, which
	/// the game calls on its main thread, so every callback and handler runs there.
	///
	/// A frame is an int length (of what follows), a short id and the payload (PacketCodec). Packet
	/// ids are the [Packet] ids, never negative; the session's own frames use negative ids:
	/// HELLO_VERSIONED and HELLO_PASSED (client, first frame: see the connectors), WELCOME (server:
	/// the session is established), KICK (server: int code, string reason, then it closes), PING
	/// (client, every pingInterval seconds) and PONG (server's answer). A session that receives
	/// nothing for pingTimeout seconds ends with NetworkTimeout and sets CheckPingTimeout.
	///
	/// OnDisconnectedCallback is called whenever an established session ends, Disconnect included.
	/// </summary>
	public abstract class Session
	{
		public const short HELLO_VERSIONED = -1;
		public const short HELLO_PASSED = -2;
		public const short WELCOME = -3;
		public const short KICK = -4;
		public const short PING = -5;
		public const short PONG = -6;

		const int MaxFrameLength = 16 * 1024 * 1024;

		public delegate void ConnectedCallback( bool connected );
		public delegate void DisconnectedCallback( Session session, int error_code, string error_string );

		public ConnectedCallback OnConnectedCallback;
		public DisconnectedCallback OnDisconnectedCallback;

		protected PacketHandlerManagerBase m_PacketHandlerManager;
		protected ConnectorConfig m_Config;
		protected string m_AppName;

		enum State { Idle, Connecting, Connected }
		enum EventKind { ConnectFailed, Frame, Closed }

		class Event
		{
			public int			Generation;
			public EventKind	Kind;
			public short		Id;
			public byte[]		Data;
			public bool			Timeout;
			public string		Reason;
		}

		static readonly Stopwatch s_Clock = Stopwatch.StartNew();

		Type m_SendIdType;
		State m_State = State.Idle;
		bool m_CheckPingTimeout;
		bool m_InUpdate;

		readonly object m_Lock = new object();
		int m_Generation;
		TcpClient m_Client;
		NetworkStream m_Stream;
		ConcurrentQueue<Event> m_Events = new ConcurrentQueue<Event>();

		double m_ConnectStartTime;
		double m_LastReceiveTime;
		double m_LastPingTime;

		protected Session( string xml, string connectorName, string appName, PacketHandlerManagerBase manager, Type sendIdEnum )
		{
			m_Config = ConnectorConfig.Parse( xml, appName, connectorName );
			m_AppName = appName;
			m_PacketHandlerManager = manager;
			m_SendIdType = sendIdEnum;
		}

		public PacketHandlerManagerBase PacketHandlerManager
		{
			get { return m_PacketHandlerManager; }
		}

		public bool Connected
		{
			get { return m_State == State.Connected; }
		}

		public bool Connecting
		{
			get { return m_State == State.Connecting; }
		}

		/// <summary>
		/// True when the last connect or session ended because nothing came in time.
		/// </summary>
		public bool CheckPingTimeout
		{
			get { return m_CheckPingTimeout; }
		}

		/// <summary>
		/// The first frame of the session, written after the frame header.
		/// </summary>
		protected abstract short HelloId { get; }
		protected abstract void WriteHello( BinaryWriter writer );

		/// <summary>
		/// Starts connecting; the result comes to OnConnectedCallback from Update.
		/// </summary>
		protected void Open( string host, int port )
		{
			if( m_State != State.Idle )
			{
				Log.Write( "[MNS] " + GetType().Name + " is already connecting or connected" );
				return;
			}
			if( m_Config.Host != null )
			{
				host = m_Config.Host;
			}

			int generation;
			lock( m_Lock )
			{
				generation = ++m_Generation;
			}
			m_State = State.Connecting;
			m_CheckPingTimeout = false;
			m_ConnectStartTime = Now;

			Log.Write( string.Format( "[MNS] {0} connecting to {1}:{2}", GetType().Name, host, port ) );

			Thread thread = new Thread( () => Run( generation, host, port ) );
			thread.IsBackground = true;
			thread.Name = "MNS " + GetType().Name;
			thread.Start();
		}

		public void SendPacket( object packet )
		{
			if( packet == null )
			{
				return;
			}

			PacketAttribute attribute = PacketHandlerManagerBase.GetPacketAttribute( packet.GetType() );
			if( attribute == null || attribute.Id == null || attribute.Id.GetType() != m_SendIdType )
			{
				Log.Write( "[MNS] " + packet.GetType().Name + " is not a " + m_SendIdType.Name + " packet" );
				return;
			}
			if( m_State != State.Connected )
			{
				Log.Write( "[MNS] not connected: " + packet.GetType().Name + " dropped" );
				return;
			}

			if( attribute.LogType == PacketLogType.Normal || attribute.LogType == PacketLogType.Info )
			{
				Log.Write( "[MNS] Send " + packet.GetType().Name );
			}
			SendFrame( PacketHandlerManagerBase.ToId( attribute.Id ), PacketCodec.Serialize( packet ) );
		}

		/// <summary>
		/// Ends the session and reports it to OnDisconnectedCallback with this code; a connect in
		/// progress is dropped without a report.
		/// </summary>
		public void Disconnect( int code, string reason )
		{
			if( m_State == State.Connecting )
			{
				Abort();
				return;
			}
			if( m_State == State.Connected )
			{
				Close( code, reason );
			}
		}

		/// <summary>
		/// Delivers what came since the last call and keeps the session alive (ping, timeouts).
		/// </summary>
		public void Update()
		{
			// A handler that sends (and so calls Update again) does not deliver the next packets
			// before it returns.
			if( m_InUpdate )
			{
				return;
			}
			m_InUpdate = true;
			try
			{
				Event e;
				while( m_Events.TryDequeue( out e ) )
				{
					if( e.Generation != m_Generation )
					{
						continue;
					}
					Handle( e );
				}

				double now = Now;
				if( m_State == State.Connecting && now - m_ConnectStartTime > m_Config.ConnectTimeout * 2.0f )
				{
					Abort();
					m_CheckPingTimeout = true;
					RaiseConnected( false );
				}
				else if( m_State == State.Connected )
				{
					if( now - m_LastReceiveTime > m_Config.PingTimeout )
					{
						m_CheckPingTimeout = true;
						Close( (int)DisconnectErrorCode.NetworkTimeout, null );
					}
					else if( now - m_LastPingTime >= m_Config.PingInterval )
					{
						m_LastPingTime = now;
						SendFrame( PING, new byte[0] );
					}
				}
			}
			finally
			{
				m_InUpdate = false;
			}
		}

		void Handle( Event e )
		{
			switch( e.Kind )
			{
			case EventKind.ConnectFailed:
				Log.Write( "[MNS] " + GetType().Name + " connect failed: " + e.Reason );
				Abort();
				m_CheckPingTimeout = e.Timeout;
				RaiseConnected( false );
				break;

			case EventKind.Closed:
				if( m_State == State.Connecting )
				{
					Log.Write( "[MNS] " + GetType().Name + " closed before the welcome: " + e.Reason );
					Abort();
					RaiseConnected( false );
				}
				else if( m_State == State.Connected )
				{
					Close( (int)DisconnectErrorCode.ChannelDisconnected, null );
				}
				break;

			case EventKind.Frame:
				m_LastReceiveTime = Now;
				HandleFrame( e.Id, e.Data );
				break;
			}
		}

		void HandleFrame( short id, byte[] data )
		{
			if( id == WELCOME )
			{
				if( m_State == State.Connecting )
				{
					m_State = State.Connected;
					m_LastPingTime = Now;
					Log.Write( "[MNS] " + GetType().Name + " connected" );
					RaiseConnected( true );
				}
			}
			else if( id == KICK )
			{
				int code = (int)DisconnectErrorCode.ChannelDisconnected;
				string reason = null;
				try
				{
					using( BinaryReader reader = new BinaryReader( new MemoryStream( data, 2, data.Length - 2 ) ) )
					{
						code = (int)PacketCodec.ReadValue( reader, typeof(int) );
						reason = (string)PacketCodec.ReadValue( reader, typeof(string) );
					}
				}
				catch( Exception ex )
				{
					Log.Write( "[MNS] bad kick frame: " + ex.Message );
				}
				Log.Write( string.Format( "[MNS] {0} closed by the server: {1} {2}", GetType().Name, code, reason ) );
				if( m_State == State.Connecting )
				{
					// Refused at the handshake (a version check, for one): the server's reason
					// ends the session as a disconnect, not as a failed connect.
					m_State = State.Connected;
				}
				Close( code, reason );
			}
			else if( id == PONG )
			{
			}
			else if( m_State == State.Connected && id >= 0 )
			{
				try
				{
					m_PacketHandlerManager.Dispatch( this, id, data, 2, data.Length - 2 );
				}
				catch( Exception ex )
				{
					Log.Write( "[MNS] packet " + id + " failed: " + ex );
				}
			}
		}

		void RaiseConnected( bool connected )
		{
			if( OnConnectedCallback != null )
			{
				OnConnectedCallback( connected );
			}
		}

		void Close( int code, string reason )
		{
			Abort();
			Log.Write( string.Format( "[MNS] {0} disconnected ({1})", GetType().Name, code ) );
			if( OnDisconnectedCallback != null )
			{
				OnDisconnectedCallback( this, code, reason );
			}
		}

		// Drops the socket; whatever the old socket still queues is ignored.
		void Abort()
		{
			lock( m_Lock )
			{
				++m_Generation;
				if( m_Client != null )
				{
					m_Client.Close();
				}
				m_Client = null;
				m_Stream = null;
			}
			m_State = State.Idle;
		}

		void SendFrame( short id, byte[] payload )
		{
			byte[] frame = new byte[6 + payload.Length];
			WriteInt( frame, 0, 2 + payload.Length );
			frame[4] = (byte)id;
			frame[5] = (byte)(id >> 8);
			Buffer.BlockCopy( payload, 0, frame, 6, payload.Length );

			lock( m_Lock )
			{
				if( m_Stream == null )
				{
					return;
				}
				try
				{
					m_Stream.Write( frame, 0, frame.Length );
				}
				catch( Exception e )
				{
					Enqueue( new Event { Generation = m_Generation, Kind = EventKind.Closed, Reason = e.Message } );
				}
			}
		}

		// The socket thread: connect, say hello, then read frames until the socket ends.
		void Run( int generation, string host, int port )
		{
			TcpClient client = new TcpClient();
			client.NoDelay = true;
			try
			{
				Task connect = client.ConnectAsync( host, port );
				if( !connect.Wait( (int)(m_Config.ConnectTimeout * 1000.0f) ) )
				{
					client.Close();
					Enqueue( new Event { Generation = generation, Kind = EventKind.ConnectFailed, Timeout = true, Reason = "timeout" } );
					return;
				}
			}
			catch( Exception e )
			{
				client.Close();
				Exception inner = (e is AggregateException && e.InnerException != null) ? e.InnerException : e;
				Enqueue( new Event { Generation = generation, Kind = EventKind.ConnectFailed, Reason = inner.Message } );
				return;
			}

			NetworkStream stream;
			lock( m_Lock )
			{
				if( generation != m_Generation )
				{
					client.Close();
					return;
				}
				m_Client = client;
				m_Stream = client.GetStream();
				stream = m_Stream;
			}

			MemoryStream hello = new MemoryStream();
			using( BinaryWriter writer = new BinaryWriter( hello ) )
			{
				WriteHello( writer );
			}
			SendFrame( HelloId, hello.ToArray() );

			try
			{
				byte[] header = new byte[4];
				while( true )
				{
					ReadExactly( stream, header, 4 );
					int length = ReadInt( header, 0 );
					if( length < 2 || length > MaxFrameLength )
					{
						throw new InvalidDataException( "bad frame length " + length );
					}
					byte[] data = new byte[length];
					ReadExactly( stream, data, length );
					short id = (short)(data[0] | (data[1] << 8));
					Enqueue( new Event { Generation = generation, Kind = EventKind.Frame, Id = id, Data = data } );
				}
			}
			catch( Exception e )
			{
				Enqueue( new Event { Generation = generation, Kind = EventKind.Closed, Reason = e.Message } );
			}
		}

		void Enqueue( Event e )
		{
			m_Events.Enqueue( e );
		}

		static void ReadExactly( Stream stream, byte[] buffer, int count )
		{
			int read = 0;
			while( read < count )
			{
				int n = stream.Read( buffer, read, count - read );
				if( n <= 0 )
				{
					throw new EndOfStreamException( "closed by the peer" );
				}
				read += n;
			}
		}

		static void WriteInt( byte[] buffer, int offset, int value )
		{
			buffer[offset] = (byte)value;
			buffer[offset + 1] = (byte)(value >> 8);
			buffer[offset + 2] = (byte)(value >> 16);
			buffer[offset + 3] = (byte)(value >> 24);
		}

		static int ReadInt( byte[] buffer, int offset )
		{
			return buffer[offset] | (buffer[offset + 1] << 8) | (buffer[offset + 2] << 16) | (buffer[offset + 3] << 24);
		}

		static double Now
		{
			get { return s_Clock.Elapsed.TotalSeconds; }
		}
	}
}
