// The start: plays Unity's part. Builds the Start scene, runs the frame loop in real time and
// reads the commands of the README on standard input between frames.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
	static readonly BlockingCollection<string> Commands = new BlockingCollection<string>();
	static readonly Stopwatch Clock = Stopwatch.StartNew();
	static long FramesRun;

	public static int Main(string[] args)
	{
		// The servers' stand-in, on the ports of the client's config.
		ServerStandIn.Servers.StartFromConfig(System.IO.Path.Combine(EngineHost.ResourcesPath, "_NetworkConfig", "ClientConfig.xml"));
		Scenes.Register();
		// The first scene: Start, or the one named by the argument (a test scene).
		string first = args.Length > 0 ? args[0] : "Start";
		EngineHost.LoadScene(first);

		Thread reader = new Thread(() => {
			string line;
			while ((line = Console.In.ReadLine()) != null) Commands.Add(line);
			Commands.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();

		// The boot runs before the first command: until the main scene is loaded (from Start), and a
		// moment more.
		RunFor(30f, () => first != "Start" || Application.loadedLevelName == Scenes.MainScene);
		RunFor(0.5f, null);

		while (!EngineHost.QuitRequested)
		{
			string line;
			if (!Commands.TryTake(out line))
			{
				if (Commands.IsCompleted) break;
				RunFrame();
				continue;
			}
			if (!Execute(line.Trim())) break;
			RunFrame();
		}
		Console.WriteLine("host: exit");
		return 0;
	}

	// One frame, paced to real time.
	static void RunFrame()
	{
		EngineHost.Frame();
		FramesRun++;
		double ahead = FramesRun * EngineHost.FrameTime - Clock.Elapsed.TotalSeconds;
		if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
	}

	static void RunFor(float seconds, Func<bool> done)
	{
		int frames = (int)(seconds / EngineHost.FrameTime);
		for (int i = 0; i < frames && !EngineHost.QuitRequested; i++)
		{
			if (done != null && done()) return;
			RunFrame();
		}
	}

	static bool Execute(string line)
	{
		if (line.Length == 0 || line.StartsWith("#")) return true;
		string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		switch (parts[0])
		{
			case "quit":
				return false;
			case "wait":
				RunFor(float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture), null);
				return true;
			case "screen":
				Console.Write(Screen());
				return true;
			case "tap":
			case "press":
			case "release":
				Console.WriteLine(Control(parts[0], line.Substring(parts[0].Length).Trim()));
				return true;
			case "send":
				Console.WriteLine(Send(parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? parts[2] : ""));
				return true;
		}
		Console.WriteLine("host: unknown command: " + line);
		return true;
	}

	public static string Send(string objectName, string rest)
	{
		GameObject target = GameObject.Find(objectName);
		if (target == null) return "host: no object " + objectName;
		// The device's message always carries a string, empty when it has nothing to say.
		string[] call = rest.Split(new[] { ' ' }, 2);
		target.SendMessage(call[0], call.Length > 1 ? call[1] : "");
		return "host: sent " + call[0] + " to " + objectName;
	}

	// Taps, presses or releases (verb) the active control on the active object named NAME (or whose
	// path ends with A/B/NAME), through the control's Tap, Press or Release hook; a tap names an
	// OnGUI button by its label just as well.
	public static string Control(string verb, string path)
	{
		string hook = char.ToUpper(verb[0]) + verb.Substring(1);
		foreach (GameObject go in ActiveObjects())
		{
			if (!PathOf(go).EndsWith("/" + path) && PathOf(go) != path) continue;
			foreach (Component c in go.GetComponents<Component>())
			{
				MethodInfo call = c.GetType().GetMethod(hook, Type.EmptyTypes);
				if (call == null) continue;
				// What the tap sets off runs as a touch does in Unity: an exception is logged, the game goes on.
				try { call.Invoke(c, null); }
				catch (TargetInvocationException e) { UnityEngine.Debug.LogError(e.InnerException); }
				return "host: " + (verb == "tap" ? "tapped" : verb == "press" ? "pressed" : "released") + " " + PathOf(go);
			}
		}
		if (verb == "tap" && EngineHost.ClickGUIButton(path)) return "host: tapped GUI button " + path;
		return "host: no active control " + path;
	}

	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in EngineHost.Roots) Print(root, 0, sb);
		foreach (string label in EngineHost.GUIButtons) sb.Append("[GUI button] ").Append(label).Append('\n');
		return sb.ToString();
	}

	static void Print(GameObject go, int depth, StringBuilder sb)
	{
		if (!go.active || go.name == "_EZAnimationDriver") return;
		sb.Append(new string(' ', depth * 2)).Append(go.name);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is FT_Text) sb.Append(" \"").Append(((FT_Text)c).m_SettedText).Append('"');
			MethodInfo describe = c.GetType().GetMethod("Describe", Type.EmptyTypes);
			if (describe != null) sb.Append(' ').Append(describe.Invoke(c, null));
		}
		sb.Append('\n');
		foreach (Transform child in go.transform) Print(child.gameObject, depth + 1, sb);
	}

	static IEnumerable<GameObject> ActiveObjects()
	{
		List<GameObject> all = new List<GameObject>();
		foreach (GameObject root in EngineHost.Roots) Collect(root, all);
		return all;
	}

	static void Collect(GameObject go, List<GameObject> all)
	{
		if (!go.active) return;
		all.Add(go);
		foreach (Transform child in go.transform) Collect(child.gameObject, all);
	}

	static string PathOf(GameObject go)
	{
		Transform t = go.transform;
		string path = go.name;
		while (t.parent != null) { t = t.parent; path = t.gameObject.name + "/" + path; }
		return path;
	}
}
