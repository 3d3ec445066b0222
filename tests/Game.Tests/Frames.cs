using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the host does, without real-time pacing.
public static class Frames
{
	public static void Boot()
	{
		EngineHost.Reset();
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
}
