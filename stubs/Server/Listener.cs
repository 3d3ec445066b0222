// Stand-in of the game's servers: a TCP listener on loopback that serves each accepted client on a
// thread of its own (the base of the login, game and download servers).
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ServerStandIn
{
	public abstract class Listener
	{
		TcpListener m_Listener;
		protected volatile bool m_Stopped;

		public int Port
		{
			get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
		}

		/// <summary>
		/// Listens on 127.0.0.1; port 0 takes a free one.
		/// </summary>
		public void Start( int port )
		{
			m_Listener = new TcpListener( IPAddress.Loopback, port );
			m_Listener.Start();
			Thread thread = new Thread( AcceptLoop );
			thread.IsBackground = true;
			thread.Name = GetType().Name;
			thread.Start();
		}

		public virtual void Stop()
		{
			m_Stopped = true;
			if( m_Listener != null )
			{
				m_Listener.Stop();
			}
		}

		// Runs on the client's own thread.
		protected abstract void Serve( TcpClient client );

		void AcceptLoop()
		{
			while( !m_Stopped )
			{
				TcpClient client;
				try
				{
					client = m_Listener.AcceptTcpClient();
				}
				catch( Exception )
				{
					return;
				}
				Thread thread = new Thread( () => Serve( client ) );
				thread.IsBackground = true;
				thread.Start();
			}
		}
	}
}
