using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void StartSceneReachesTheMainSceneAfterTheSplash()
	{
		Frames.Boot();
		Assert.True(Frames.RunUntil(() => GameObject.Find("PB_Splash") != null, 1f));
		Assert.True(Frames.RunUntil(() => Application.loadedLevelName == Scenes.MainScene));
		Assert.Null(GameObject.Find("PB_Splash"));
		// The boot objects survive the load.
		Assert.NotNull(GameObject.Find("SOLVETRA_System"));
		Assert.True(_ObroRelU_Application.Instance);
		Assert.True(Frames.RunUntil(() => GUI_Main.Instanced(), 1f));
	}
}
