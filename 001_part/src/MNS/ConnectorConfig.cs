using System;
using System.Globalization;
using System.Xml;

namespace MNS
{
	/// <summary>
	/// One connector's settings from the client config XML:
	/// &lt;ClientConfig&gt;&lt;Application name="..."&gt;&lt;Connector name="..." host="..." port="..."
	/// connectTimeout="10" pingInterval="5" pingTimeout="15"/&gt;...&lt;/Application&gt;&lt;/ClientConfig&gt;.
	/// A host, when given, is used instead of the one the caller passes; times are in seconds.
	/// A connector outside an Application element serves every application.
	/// </summary>
	public class ConnectorConfig
	{
		public string	Host;
		public int		Port;
		public float	ConnectTimeout = 10.0f;
		public float	PingInterval = 5.0f;
		public float	PingTimeout = 15.0f;

		public static ConnectorConfig Parse( string xml, string appName, string connectorName )
		{
			ConnectorConfig config = new ConnectorConfig();
			try
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml( xml );

				XmlElement connector = Find( document, string.Format( "//Application[@name='{0}']/Connector[@name='{1}']", appName, connectorName ) );
				if( connector == null )
				{
					connector = Find( document, string.Format( "//Connector[@name='{0}']", connectorName ) );
				}
				if( connector == null )
				{
					Log.Write( "[MNS] no connector " + connectorName + " in the client config" );
					return config;
				}

				string host = connector.GetAttribute( "host" );
				config.Host = string.IsNullOrEmpty( host ) ? null : host;
				config.Port = ReadInt( connector, "port", config.Port );
				config.ConnectTimeout = ReadFloat( connector, "connectTimeout", config.ConnectTimeout );
				config.PingInterval = ReadFloat( connector, "pingInterval", config.PingInterval );
				config.PingTimeout = ReadFloat( connector, "pingTimeout", config.PingTimeout );
			}
			catch( XmlException e )
			{
				Log.Write( "[MNS] bad client config: " + e.Message );
			}
			return config;
		}

		/// <summary>
		/// The url of the config's &lt;Download url="..."/&gt; element (the download server's base), or null.
		/// </summary>
		public static string DownloadUrl( string xml )
		{
			try
			{
				XmlDocument document = new XmlDocument();
				document.LoadXml( xml );
				XmlElement download = Find( document, "//Download" );
				return ( download == null || download.GetAttribute( "url" ).Length == 0 ) ? null : download.GetAttribute( "url" );
			}
			catch( XmlException )
			{
				return null;
			}
		}

		static XmlElement Find( XmlDocument document, string path )
		{
			return document.SelectSingleNode( path ) as XmlElement;
		}

		static int ReadInt( XmlElement element, string name, int fallback )
		{
			int value;
			return int.TryParse( element.GetAttribute( name ), NumberStyles.Integer, CultureInfo.InvariantCulture, out value ) ? value : fallback;
		}

		static float ReadFloat( XmlElement element, string name, float fallback )
		{
			float value;
			return float.TryParse( element.GetAttribute( name ), NumberStyles.Float, CultureInfo.InvariantCulture, out value ) ? value : fallback;
		}
	}
}
