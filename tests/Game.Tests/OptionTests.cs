using System.Reflection;
using UnityEngine;
using Xunit;

public class OptionTests
{
	// A new start, on to the options' Setup tab.
	static void OpenOptions()
	{
		Frames.Boot();
		Assert.True(Frames.RunUntil(() => Frames.Active("GUI_Main/Title")));
		GlobalData.Instance.g_ActiveContents = GlobalEnum.ContentsSub.Option;
		GUI_Main.Instance.ActiveGUI(GlobalEnum.GUIType.MainContents, false);
		Assert.True(Frames.RunUntil(() => Frames.Active("m_DisplayControl/m_Landscape"), 1f));
	}

	[Fact]
	public void TheDisplayAndThePresetChosenAreReadBackAtTheNextStart()
	{
		OpenOptions();

		Frames.Tap("m_DisplayControl/m_Landscape");
		Assert.Equal(ScreenOrientation.LandscapeLeft, GlobalData.Instance.CurrentDisplay);

		Frames.Tap("MainMenu/OPTION_Optimize");
		Assert.True(Frames.RunUntil(() => Frames.Active("m_PresetPage/m_Presets[2]"), 1f));
		Frames.Tap("m_PresetPage/m_Presets[2]");
		UIRadioBtn[] presets = ((OptimizeContents)Object.FindObjectOfType(typeof(OptimizeContents))).m_Presets;
		Assert.True(presets[(int)GlobalEnum.OPTIMIZE.HIGH_PERFORMANCE].Value);
		Assert.False(presets[(int)GlobalEnum.OPTIMIZE.HIGH_QUALITY].Value);
		Assert.False(GlobalData.Instance.OptionEffect);

		// A new start of the program: the client-wide state is made anew from what was kept.
		typeof(GlobalData).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Assert.Equal(ScreenOrientation.LandscapeLeft, GlobalData.Instance.CurrentDisplay);
		Assert.Equal(GlobalEnum.OPTIMIZE.HIGH_PERFORMANCE, GlobalData.Instance.OptionOptimize);
		Assert.False(GlobalData.Instance.OptionEffect);
	}

	[Fact]
	public void TheCommunityPanelSlidesOutWhenThePreviousTabIsGivenBack()
	{
		OpenOptions();

		// The page opens once the panel is in; then the panel slides out again.
		GameObject community = ((OptionContents)Object.FindObjectOfType(typeof(OptionContents))).m_CommunityContents.m_OptimizePreset.gameObject;
		Frames.Tap("MainMenu/OPTION_Community");
		Assert.True(Frames.RunUntil(() => community.active, 1f));
		Assert.True(Frames.RunUntil(() => !community.active, 2f));
		Assert.True(Frames.Active("m_DisplayControl/m_Landscape"));
	}
}
