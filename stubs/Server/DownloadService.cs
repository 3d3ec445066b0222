// Stand-in of the game's download server: plain HTTP GET of the song files (stubs/Server/data/files/)
// under the download base URL's path, on loopback.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServerStandIn
{
	public class DownloadService : Listener
	{
		readonly string m_Root;
		readonly string m_Prefix;

		/// <summary>
		/// Serves root's files as prefix + relative path (prefix such as "/OBROREL_U/").
		/// </summary>
		public DownloadService( string root, string prefix )
		{
			m_Root = Path.GetFullPath( root );
			m_Prefix = prefix.EndsWith( "/" ) ? prefix : prefix + "/";
		}

		// One request a connection: GET path, answered 200 with the file, else 404 (or 400).
		protected override void Serve( TcpClient client )
		{
			using( client )
			{
				try
				{
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader( stream, Encoding.ASCII );
					string line = reader.ReadLine() ?? string.Empty;
					while( !string.IsNullOrEmpty( reader.ReadLine() ) )
					{
					}
					string[] parts = line.Split( ' ' );
					string file = (parts.Length >= 2 && parts[0] == "GET") ? FileOf( Uri.UnescapeDataString( parts[1].Split( '?' )[0] ) ) : null;
					byte[] body = (file != null && File.Exists( file )) ? File.ReadAllBytes( file ) : null;
					string status = (body != null) ? "200 OK" : (parts.Length >= 2 && parts[0] == "GET") ? "404 Not Found" : "400 Bad Request";
					body = body ?? new byte[0];
					byte[] head = Encoding.ASCII.GetBytes( "HTTP/1.1 " + status + "\r\nContent-Type: application/octet-stream\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" );
					stream.Write( head, 0, head.Length );
					stream.Write( body, 0, body.Length );
				}
				catch( Exception )
				{
				}
			}
		}

		// The file a URL path names, never outside the root.
		string FileOf( string path )
		{
			if( !path.StartsWith( m_Prefix, StringComparison.Ordinal ) )
			{
				return null;
			}
			string full = Path.GetFullPath( Path.Combine( m_Root, path.Substring( m_Prefix.Length ) ) );
			return full.StartsWith( m_Root + Path.DirectorySeparatorChar, StringComparison.Ordinal ) ? full : null;
		}
	}
}
