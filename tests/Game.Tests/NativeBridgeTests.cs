using UnityEngine;
using Xunit;

public class NativeBridgeTests
{
	[Fact]
	public void ParseToKeepsEmptyFieldsAndFallsBackOnMissingOnes()
	{
		Assert.Equal("", SOLVETRA_NativeCallbackBase.ParseTo<string>(1, "a||b", "x"));
		Assert.Equal("b", SOLVETRA_NativeCallbackBase.ParseTo<string>(2, "a||b", "x"));
		Assert.Equal(7, SOLVETRA_NativeCallbackBase.ParseTo<int>(3, "1|2", 7));
		Assert.Equal(7, SOLVETRA_NativeCallbackBase.ParseTo<int>(0, "abc", 7));
		Assert.True(SOLVETRA_NativeCallbackBase.ParseTo<bool>(1, "x|True", false));
	}

	[Fact]
	public void BackKeyMessageReachesTheSystemHandler()
	{
		Frames.Boot();
		string got = null;
		SOLVETRA_System.OnPressedDeviceKey = key => got = key;
		GameObject.Find("SOLVETRA_System").SendMessage("TriggerDeviceKeyPressed", "KEYCODE_BACK");
		SOLVETRA_System.OnPressedDeviceKey = null;
		Assert.Equal("KEYCODE_BACK", got);
	}

	[Fact]
	public void KeyboardHiddenNativelyLetsTheNextOpenThrough()
	{
		Frames.Boot();
		string typed = null;
		SOLVETRA_KeyboardHelper.Instance.SetInputDelegate(null, text => typed = text);
		SOLVETRA_KeyboardHelper.Instance.Open("", false, false);
		GameObject keyboard = GameObject.Find("SOLVETRA_Keyboard");
		keyboard.SendMessage("TriggerKeyboardInput", "guest01");
		keyboard.SendMessage("TriggerKeyboardShow", "False|False");
		Assert.Equal("guest01", typed);
		Assert.False(SOLVETRA_KeyboardHelper.Instance.IsOpenKeyboard);
	}

	[Fact]
	public void AnAlertOpenedFromAnAlertsAnswerGetsItsOwnAnswer()
	{
		Frames.Boot();
		string answers = "";
		SOLVETRA_System_Helper.Instance.Alert("T", "first", new[] { "OK" }, (index, name, args) => {
			answers += name + index;
			SOLVETRA_System_Helper.Instance.Alert("T", "second", new[] { "OK", "No" }, (i, n, a) => answers += n + i, "second");
		}, "first");
		GameObject.Find("SOLVETRA_System").SendMessage("TriggerAlertResultEvent", "0");
		GameObject.Find("SOLVETRA_System").SendMessage("TriggerAlertResultEvent", "1");
		Assert.Equal("first0second1", answers);
	}
}
