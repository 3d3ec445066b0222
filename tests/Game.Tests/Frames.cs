using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the host does, without real-time pacing.
public static class Frames
{
	public static void Boot()
	{
		EngineHost.Reset();
		// A new start of the program: the client-wide state and the app's exit flag are new too.
		typeof(GlobalData).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(PB_Application).GetField("_AppExit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Scenes.Register();
		EngineHost.LoadScene("Start");
	}

	// Runs frames until done() holds; false if it did not within the given simulated seconds.
	public static bool RunUntil(Func<bool> done, float seconds = 10f)
	{
		for (int i = 0; i < seconds / EngineHost.FrameTime; i++)
		{
			if (done()) return true;
			EngineHost.Frame();
		}
		return done();
	}

	// Whether an active object has this path ("A/B/NAME" or NAME).
	public static bool Active(string path)
	{
		return GameObject.Find(path) != null;
	}

	// Taps the control on the active object at this path, as the host's tap does.
	public static void Tap(string path)
	{
		GameObject go = GameObject.Find(path);
		Assert.True(go != null, "no active " + path);
		go.GetComponent<AutoSpriteControlBase>().Tap();
	}
}
