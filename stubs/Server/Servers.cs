// Stand-in of the game's servers: the login server, the game server and the download server, in the
// process that starts them, on 127.0.0.1. Their state comes from stubs/Server/data/ (copied next to the
// build as ServerData/) and lives in memory only.
using System;
using System.IO;
using System.Xml;

namespace ServerStandIn
{
	public sealed class Servers : IDisposable
	{
		/// <summary>
		/// Store receipts are refused (unpaid) unless a test sets this.
		/// </summary>
		public static bool AcceptReceipts;

		public readonly ServerState State;

		LoginService m_Login;
		GameService m_Game;
		DownloadService m_Download;

		/// <summary>
		/// The state from dataPath (default: ServerData next to the build); the login accepts only
		/// gameVersion (default: the client's Network.GAME_VERSION).
		/// </summary>
		public Servers( string dataPath = null, string gameVersion = null )
		{
			State = new ServerState( dataPath ?? Path.Combine( AppContext.BaseDirectory, "ServerData" ), gameVersion ?? Network.GAME_VERSION );
		}

		public int LoginPort { get { return m_Login.Port; } }
		public int GamePort { get { return m_Game.Port; } }
		public int DownloadPort { get { return m_Download.Port; } }

		/// <summary>
		/// Listens on the given ports; 0 takes a free one. The files are served under downloadPath.
		/// </summary>
		public void Start( int loginPort, int gamePort, int downloadPort, string downloadPath )
		{
			m_Game = new GameService( this );
			m_Game.Start( gamePort );
			m_Login = new LoginService( this );
			m_Login.Start( loginPort );
			m_Download = new DownloadService( State.FilesPath, downloadPath );
			m_Download.Start( downloadPort );
		}

		/// <summary>
		/// Starts on the ports of the client's config (the login connector's port, the download URL's
		/// port); the game server takes a free port. Null, with a log line, when that fails.
		/// </summary>
		public static Servers StartFromConfig( string configPath )
		{
			Servers servers = null;
			try
			{
				string xml = File.ReadAllText( configPath );
				MNS.ConnectorConfig login = MNS.ConnectorConfig.Parse( xml, "ObroRelU", "LoginConnector" );
				XmlDocument document = new XmlDocument();
				document.LoadXml( xml );
				XmlElement download = document.SelectSingleNode( "//Application[@name='ObroRelU']/Download" ) as XmlElement;
				Uri url = new Uri( (download != null) ? download.GetAttribute( "url" ) : "http://127.0.0.1:0/" );

				servers = new Servers();
				servers.Start( login.Port, 0, url.Port, url.AbsolutePath );
				Log( string.Format( "login on 127.0.0.1:{0}, game on :{1}, downloads on :{2}", servers.LoginPort, servers.GamePort, servers.DownloadPort ) );
				return servers;
			}
			catch( Exception e )
			{
				Log( "not started: " + e.Message );
				if( servers != null )
				{
					servers.Dispose();
				}
				return null;
			}
		}

		public void Dispose()
		{
			if( m_Login != null ) m_Login.Stop();
			if( m_Game != null ) m_Game.Stop();
			if( m_Download != null ) m_Download.Stop();
		}

		internal static void Log( string message )
		{
			Console.WriteLine( "[Server] " + message );
		}
	}
}
