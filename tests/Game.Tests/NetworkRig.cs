using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using ServerStandIn;
using UnityEngine;

// The game's network against the server stand-in on free loopback ports.
public static class NetworkRig
{
	public static Servers StartServers()
	{
		Servers servers = new Servers();
		servers.Start(0, 0, 0, "/OBROREL_U/");
		return servers;
	}

	// The shipped client config, with the login port (and the download port, when given) of a test's servers.
	public static string Config(int loginPort, int downloadPort = 0)
	{
		string xml = File.ReadAllText(Path.Combine(EngineHost.ResourcesPath, "_NetworkConfig", "ClientConfig.xml"));
		if (downloadPort > 0) xml = Regex.Replace(xml, "(<Download url=\"http://[^:]*:)\\d+", "${1}" + downloadPort);
		return Regex.Replace(xml, "(name=\"LoginConnector\"[^>]*port=\")\\d+", "${1}" + loginPort);
	}

	// Boots the Start scene, as the program starts, and builds Network anew from that config (Resources
	// are read when it is built). Frames then pump the network through the app object.
	public static void Boot(int loginPort, int downloadPort = 0)
	{
		Frames.Boot();
		UseConfig(loginPort, downloadPort);
	}

	// A guest logged in from the Title, on Home with its first-login reward alert closed.
	public static void GuestAtHome(Servers servers)
	{
		Boot(servers.LoginPort, servers.DownloadPort);
		Xunit.Assert.True(Frames.RunUntil(() => Frames.Active("GUI_Main/Title")));
		Frames.Tap("Title/m_StartButton");
		Xunit.Assert.True(Run(() => Frames.Active("GUI_Main/Home") && Frames.Active("Popup_Alert"), true));
		EngineHost.Frame();
		Frames.Tap("Popup_Alert/m_Button1");
	}

	// Only the app object, without the scenes and their screens (their alerts and handlers): the tests
	// pump the network themselves, as the app object does each frame.
	public static void Bare(int loginPort)
	{
		EngineHost.Reset();
		// A new start: no login of an earlier test is kept.
		typeof(GlobalData).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		new GameObject("_ObroRelU_Application").AddComponent<_ObroRelU_Application>();
		UseConfig(loginPort);
	}

	static void UseConfig(int loginPort, int downloadPort = 0)
	{
		string dir = Path.Combine(Path.GetTempPath(), "netcfg-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "_NetworkConfig"));
		File.WriteAllText(Path.Combine(dir, "_NetworkConfig", "ClientConfig.xml"), Config(loginPort, downloadPort));
		string resources = EngineHost.ResourcesPath;
		EngineHost.ResourcesPath = dir;
		try
		{
			DropNetwork();
			Assert(Network.Instance.GameServer != null);
		}
		finally
		{
			EngineHost.ResourcesPath = resources;
			Directory.Delete(dir, true);
		}
	}

	// Closes the sessions and forgets the Network, so the next use builds it from the shipped config.
	public static void DropNetwork()
	{
		FieldInfo instance = typeof(MNS.Singleton<Network>).GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static);
		Network network = (Network)instance.GetValue(null);
		if (network != null && network.GameServer != null)
		{
			network.DisconnectTo(MNS.ServerType.GAME);
			network.DisconnectTo(MNS.ServerType.LOGIN);
		}
		instance.SetValue(null, null);
		NetworkHandler.Instance.OnServerConnectedHandler = null;
		NetworkHandler.Instance.OnServerDisconnectedHandler = null;
	}

	// Logs in as the program does: connect, Login() once the login server is there, on to the game server.
	public static bool Join(bool frames)
	{
		NetworkHandler.Instance.OnServerConnectedHandler = server => {
			if (server == MNS.ServerType.LOGIN) Network.Instance.Login();
		};
		Network.Instance.ConnectTo(MNS.ServerType.LOGIN);
		return Run(() => Network.Instance.is_Connected(), frames);
	}

	// Runs frames (or only the network's pump) in real time, since the sockets work on threads, until
	// done() holds; false after 10 s.
	public static bool Run(Func<bool> done, bool frames = false)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < 10)
		{
			if (done()) return true;
			if (frames) EngineHost.Frame();
			else Network.Instance.UpdateNetwork();
			Thread.Sleep(1);
		}
		return done();
	}

	static void Assert(bool condition)
	{
		if (!condition) throw new InvalidOperationException("Network was not built from the test config");
	}
}
