using System;
using System.Collections.Generic;
using System.Reflection;

namespace MNS
{
	/// <summary>
	/// Knows the packets of one id enum (every [Packet] class whose Id is of that enum) and which
	/// of them have a handler. A session hands it each received frame to read and dispatch.
	/// </summary>
	public abstract class PacketHandlerManagerBase
	{
		protected Type m_PidType;
		protected Dictionary<short, Type> m_PacketTypes = new Dictionary<short, Type>();
		protected Dictionary<short, bool> m_Handled = new Dictionary<short, bool>();

		protected PacketHandlerManagerBase( Type pidEnumType )
		{
			m_PidType = pidEnumType;

			Type[] types;
			try
			{
				types = pidEnumType.Assembly.GetTypes();
			}
			catch( ReflectionTypeLoadException e )
			{
				types = Array.FindAll( e.Types, t => t != null );
			}

			foreach( Type type in types )
			{
				PacketAttribute attribute = GetPacketAttribute( type );
				if( attribute != null && attribute.Id != null && attribute.Id.GetType() == pidEnumType )
				{
					m_PacketTypes[ToId( attribute.Id )] = type;
				}
			}
		}

		/// <summary>
		/// Reports every id of the enum that has no handler (or no packet class).
		/// </summary>
		public void CheckEmptyHandler( CheckEmptyHandlerType type )
		{
			foreach( object value in Enum.GetValues( m_PidType ) )
			{
				short id = ToId( value );
				if( !m_PacketTypes.ContainsKey( id ) )
				{
					Log.Write( string.Format( "[MNS] {0}.{1} has no packet class", m_PidType.Name, value ) );
				}
				else if( !m_Handled.ContainsKey( id ) )
				{
					Log.Write( string.Format( "[MNS] {0}.{1} has no handler", m_PidType.Name, value ) );
				}
			}
		}

		public static PacketAttribute GetPacketAttribute( Type type )
		{
			object[] attributes = type.GetCustomAttributes( typeof(PacketAttribute), false );
			return (attributes.Length > 0) ? (PacketAttribute)attributes[0] : null;
		}

		public static short ToId( object pid )
		{
			return Convert.ToInt16( pid );
		}

		protected short IdOf( Type packetType )
		{
			PacketAttribute attribute = GetPacketAttribute( packetType );
			if( attribute == null || attribute.Id == null || attribute.Id.GetType() != m_PidType )
			{
				throw new ArgumentException( packetType.Name + " is not a " + m_PidType.Name + " packet" );
			}
			return ToId( attribute.Id );
		}

		/// <summary>
		/// Reads the frame's packet and calls its handler; an unknown id or a packet without a
		/// handler is logged and dropped.
		/// </summary>
		internal void Dispatch( Session session, short id, byte[] data, int offset, int count )
		{
			Type type;
			if( !m_PacketTypes.TryGetValue( id, out type ) )
			{
				Log.Write( string.Format( "[MNS] unknown {0} id {1}", m_PidType.Name, id ) );
				return;
			}

			object packet = PacketCodec.Deserialize( type, data, offset, count );

			PacketAttribute attribute = GetPacketAttribute( type );
			if( attribute.LogType == PacketLogType.Normal || attribute.LogType == PacketLogType.Info )
			{
				Log.Write( "[MNS] Recv " + type.Name );
			}

			if( !m_Handled.ContainsKey( id ) )
			{
				Log.Write( "[MNS] no handler for " + type.Name );
				return;
			}
			Invoke( session, id, packet );
		}

		protected abstract void Invoke( Session session, short id, object packet );
	}
}
