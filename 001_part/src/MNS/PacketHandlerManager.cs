using System;
using System.Collections.Generic;

namespace MNS
{
	/// <summary>
	/// The handlers of one id enum's packets for sessions of type T.
	/// </summary>
	public class PacketHandlerManager<T> : PacketHandlerManagerBase where T : Session
	{
		Dictionary<short, Action<T, object>> m_Handlers = new Dictionary<short, Action<T, object>>();

		public PacketHandlerManager( Type pidEnumType )
			: base( pidEnumType )
		{
		}

		public void AddHandler<PT>( _PacketHandler<T, PT> handler )
		{
			short id = IdOf( typeof(PT) );
			m_Handlers[id] = ( session, packet ) => handler( session, (PT)packet );
			m_Handled[id] = true;
		}

		/// <summary>
		/// Accepts the packet and does nothing with it.
		/// </summary>
		public void AddDummyHandler<PT>()
		{
			short id = IdOf( typeof(PT) );
			m_Handlers.Remove( id );
			m_Handled[id] = true;
		}

		protected override void Invoke( Session session, short id, object packet )
		{
			Action<T, object> handler;
			if( m_Handlers.TryGetValue( id, out handler ) )
			{
				handler( (T)session, packet );
			}
		}
	}
}
