/*
 * Runs the client's Network, NetworkData and NetworkHandler against a Servers instance that each
 * test starts on its own ports. A test builds the Network from a config aimed at those ports,
 * either with the full scenes (NetworkRig.Boot) or with only the app object (NetworkRig.Bare), and
 * pumps it with frames or with the network alone. Dispose closes the client sessions and clears
 * the Network singleton and the connect and disconnect handlers before the servers stop. The tests
 * cover guest login through to the game server, an old version refused, the duplicate-login kick,
 * and the rules of NetworkHandler's handler lists.
 */
using System;
using System.Collections.Generic;
using ServerStandIn;
using Xunit;

public class NetworkTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new class instance for each test, so every test gets fresh servers.
	/// </summary>
	readonly Servers m_Servers = NetworkRig.StartServers();

	public void Dispose()
	{
		NetworkRig.DropNetwork();
		m_Servers.Dispose();
	}

	[Fact]
	public void GuestLoginReachesTheGameServerAndARequestIsAnswered()
	{
		NetworkRig.Boot(m_Servers.LoginPort);
		// Join(true) pumps whole frames, so the scenes' own packet handlers run as well and fill
		// NetworkData.
		Assert.True(NetworkRig.Join(true));

		NetworkData data = NetworkData.Instance;
		Assert.Equal("127.0.0.1", data.GameServerIP);
		Assert.Equal(m_Servers.GamePort, data.GameServerPort);
		Assert.StartsWith("Guest", data.UserNickname);
		Assert.Equal(30, data.Coin);
		Assert.Equal("Blue Note", data.UserLevelName);
		// Client and servers share one machine clock, so the difference between them stays well
		// under a minute.
		Assert.True(data.TimeDifference.Duration() < TimeSpan.FromMinutes(1));
		Assert.Equal(2, TimeData.Instance.RemainingTime(DateTime.Now.AddHours(36.5)));

		// The refresh ack fills the class fields too.
		data.UserLevelName = data.MaxLadderLevelName = string.Empty;
		data.User_next_level_exp = 0;
		G2C_GetRefreshedMyInfoAck got = null;
		// The delegate is kept in a variable so that Remove_G2C_Handler gets the same one that was
		// added.
		NetworkHandler.delegateOnReceivedPacket<G2C_GetRefreshedMyInfoAck> handler = p => got = p;
		NetworkHandler.Instance.Add_G2C_Handler(handler);
		Network.Instance.SendPacket(new C2G_GetRefreshedMyInfo());
		Assert.True(NetworkRig.Run(() => got != null, true));
		NetworkHandler.Instance.Remove_G2C_Handler(handler);
		Assert.Equal(data.UserNickname, got.player_nickname);
		Assert.Equal("Blue Note", data.UserLevelName);
		Assert.Equal("Silver Gem", data.MaxLadderLevelName);
		Assert.Equal(300, data.User_next_level_exp);
	}

	[Fact]
	public void AWrongVersionIsRefusedWithVersionCheckError()
	{
		// GAME_VERSION is static and shared by every test; the finally block restores it even when
		// an assert fails.
		string version = Network.GAME_VERSION;
		Network.GAME_VERSION = "0.0.1";
		try
		{
			// Bare loads no scenes, so no screen reacts to the refusal and only this test's
			// handler records the code.
			NetworkRig.Bare(m_Servers.LoginPort);
			int code = 0;
			NetworkHandler.Instance.OnServerDisconnectedHandler = (server, error, message) => code = error;
			Network.Instance.ConnectTo(MNS.ServerType.LOGIN);
			// Without frames, Run pumps only UpdateNetwork, which is enough to raise the
			// disconnect handler.
			Assert.True(NetworkRig.Run(() => code != 0));
			Assert.Equal((int)MNS.DisconnectErrorCode.VersionCheckError, code);
			Assert.False(Network.Instance.is_Connected());
		}
		finally
		{
			Network.GAME_VERSION = version;
		}
	}

	[Fact]
	public void TheServersKickReachesNetworkHandlerWithItsCode()
	{
		NetworkRig.Bare(m_Servers.LoginPort);
		Assert.True(NetworkRig.Join(false));
		// It starts as LOGIN, so the GAME assert proves the handler really set it.
		MNS.ServerType dropped = MNS.ServerType.LOGIN;
		int code = 0;
		NetworkHandler.Instance.OnServerDisconnectedHandler = (server, error, message) => { dropped = server; code = error; };

		// The same account comes in on another session: the server closes the older one.
		GameServer other = new GameServer(NetworkRig.Config(m_Servers.LoginPort));
		// The second session uses the connection key the first login got, so the servers see the
		// same account twice.
		other.ConnectTo("127.0.0.1", m_Servers.GamePort, NetworkData.Instance.GameServerConnectionKey);
		// The extra GameServer is not part of Network, so nothing else pumps it; it is updated
		// inside the wait loop.
		Assert.True(NetworkRig.Run(() => { other.Update(); return code != 0; }));
		other.Disconnect(0, null);

		Assert.Equal(MNS.ServerType.GAME, dropped);
		Assert.Equal((int)MNS.DisconnectErrorCode.LoginDuplication, code);
	}

	[Fact]
	public void HandlersAreKeptOnceRemovedByEqualityAndMayRemoveThemselves()
	{
		NetworkHandler hub = NetworkHandler.Instance;
		List<string> calls = new List<string>();
		Counter counter = new Counter(calls);
		NetworkHandler.delegateOnReceivedPacket<G2C_RequestPromotionAck> self = null;
		// self is declared as null first so that the lambda can refer to itself and remove itself
		// while the event is being dispatched.
		self = p => { calls.Add("self"); hub.Remove_G2C_Handler(self); };

		hub.Add_G2C_Handler<G2C_RequestPromotionAck>(counter.On);
		// The same method is added twice but kept once: each trigger adds "counter" a single time.
		hub.Add_G2C_Handler<G2C_RequestPromotionAck>(counter.On);
		hub.Add_G2C_Handler(self);
		hub.Trigger_G2C_Event(new G2C_RequestPromotionAck());
		hub.Trigger_G2C_Event(new G2C_RequestPromotionAck());
		// Trace: the first trigger runs counter, then self, which removes itself; the second runs
		// only counter.
		Assert.Equal(new[] { "counter", "self", "counter" }, calls);

		// A new delegate on the same method removes the one added.
		hub.Remove_G2C_Handler<G2C_RequestPromotionAck>(new NetworkHandler.delegateOnReceivedPacket<G2C_RequestPromotionAck>(counter.On));
		hub.Trigger_G2C_Event(new G2C_RequestPromotionAck());
		// After the removal no handler is left, so the count stays at 3.
		Assert.Equal(3, calls.Count);
	}

	/// <summary>
	/// An instance method is used so that delegates made from counter.On share one target and can
	/// match by equality.
	/// </summary>
	class Counter
	{
		readonly List<string> m_Calls;
		public Counter(List<string> calls) { m_Calls = calls; }
		public void On(G2C_RequestPromotionAck packet) { m_Calls.Add("counter"); }
	}
}
