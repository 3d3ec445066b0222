using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hub between Network and the screens: screens add handlers per packet type, Network triggers
/// them with each reply, and the current screen's connect and disconnect handlers hear about the
/// servers. Adding a handler twice keeps one; removing compares delegates by equality. A trigger
/// calls a snapshot of the handlers, so a handler may remove itself, and one handler's exception
/// is logged without stopping the others.
/// </summary>
public class NetworkHandler : MNS.Singleton<NetworkHandler>
{
	public delegate void delegateOnReceivedPacket<T>( T packet );
	public delegate void delegateOnServerConnected( MNS.ServerType server );
	public delegate void delegateOnServerDisconnected( MNS.ServerType server, int error_code, string error_string );

	public delegateOnServerConnected	OnServerConnectedHandler;
	public delegateOnServerDisconnected	OnServerDisconnectedHandler;

	Dictionary<Type, List<Delegate>> m_G2CHandlers = new Dictionary<Type, List<Delegate>>();
	Dictionary<Type, List<Delegate>> m_L2CHandlers = new Dictionary<Type, List<Delegate>>();

	public void Add_G2C_Handler<T>( delegateOnReceivedPacket<T> handler )
	{
		AddHandler( m_G2CHandlers, typeof(T), handler );
	}

	public void Remove_G2C_Handler<T>( delegateOnReceivedPacket<T> handler )
	{
		RemoveHandler( m_G2CHandlers, typeof(T), handler );
	}

	public void Trigger_G2C_Event<T>( T packet )
	{
		Trigger( m_G2CHandlers, packet );
	}

	public void Trigger_L2C_Event<T>( T packet )
	{
		Trigger( m_L2CHandlers, packet );
	}

	public void ServerConnected( MNS.ServerType server )
	{
		if( OnServerConnectedHandler != null )
		{
			OnServerConnectedHandler( server );
		}
	}

	public void ServerDisconnected( MNS.ServerType server, int error_code, string error_string )
	{
		if( OnServerDisconnectedHandler != null )
		{
			OnServerDisconnectedHandler( server, error_code, error_string );
		}
	}

	static void AddHandler( Dictionary<Type, List<Delegate>> handlers, Type packetType, Delegate handler )
	{
		if( handler == null )
		{
			return;
		}

		List<Delegate> list;
		if( !handlers.TryGetValue( packetType, out list ) )
		{
			list = new List<Delegate>();
			handlers.Add( packetType, list );
		}
		if( !list.Contains( handler ) )
		{
			list.Add( handler );
		}
	}

	static void RemoveHandler( Dictionary<Type, List<Delegate>> handlers, Type packetType, Delegate handler )
	{
		List<Delegate> list;
		if( handler != null && handlers.TryGetValue( packetType, out list ) )
		{
			list.Remove( handler );
		}
	}

	static void Trigger<T>( Dictionary<Type, List<Delegate>> handlers, T packet )
	{
		List<Delegate> list;
		if( !handlers.TryGetValue( typeof(T), out list ) || list.Count == 0 )
		{
			return;
		}

		Delegate[] snapshot = list.ToArray();
		for( int i = 0; i < snapshot.Length; ++i )
		{
			// A handler removed by an earlier one in this round is not called.
			if( !list.Contains( snapshot[i] ) )
			{
				continue;
			}
			try
			{
				((delegateOnReceivedPacket<T>)snapshot[i])( packet );
			}
			catch( Exception e )
			{
				Debug.LogError( "NetworkHandler: " + typeof(T).Name + " handler failed: " + e );
			}
		}
	}
}
