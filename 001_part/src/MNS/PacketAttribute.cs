using System;

namespace MNS
{
	/// <summary>
	/// Marks a class as a packet: Id is its member of a packet id enum (PID_C2G, PID_G2C, ...),
	/// which goes on the wire as a short, and LogType says how it is logged.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, Inherited = false )]
	public class PacketAttribute : Attribute
	{
		object m_Id;
		PacketLogType m_LogType;

		public PacketAttribute( object id )
			: this( id, PacketLogType.Normal )
		{
		}

		public PacketAttribute( object id, PacketLogType logType )
		{
			m_Id = id;
			m_LogType = logType;
		}

		public object Id
		{
			get { return m_Id; }
		}

		public PacketLogType LogType
		{
			get { return m_LogType; }
		}
	}
}
