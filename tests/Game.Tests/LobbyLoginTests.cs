using ServerStandIn;
using UnityEngine;
using Xunit;

// The Title against the server stand-in, then Home and its contents.
public class LobbyLoginTests : System.IDisposable
{
	readonly Servers m_Servers = NetworkRig.StartServers();

	public void Dispose()
	{
		NetworkRig.DropNetwork();
		m_Servers.Dispose();
	}

	void BootToTitle()
	{
		NetworkRig.Boot(m_Servers.LoginPort);
		Assert.True(Frames.RunUntil(() => Frames.Active("GUI_Main/Title")));
	}

	// A tap on the field, then the device keyboard's text.
	static void Type(string field, string text)
	{
		Frames.Tap("Title/" + field);
		GameObject.Find("SOLVETRA_Keyboard").SendMessage("TriggerKeyboardInput", text);
		GameObject.Find("SOLVETRA_Keyboard").SendMessage("TriggerKeyboardShow", "false|false");
	}

	[Fact]
	public void TheStartButtonLogsInAsAGuestAndHomeOpensEachContentsAndComesBack()
	{
		BootToTitle();
		Frames.Tap("Title/m_StartButton");
		Assert.True(NetworkRig.Run(() => Frames.Active("GUI_Main/Home"), true));
		Assert.True(Frames.Active("m_BackgroundAnimationObject"));

		Frames.Tap("Home/Option");
		Assert.True(Frames.RunUntil(() => Frames.Active("ContentsControl/Option(Clone)"), 1f));
		Assert.True(Frames.Active("MainMenu/OPTION_Setup"));
		Frames.Tap("BackButton/Back");
		Assert.True(Frames.RunUntil(() => Frames.Active("GUI_Main/Home"), 1f));
		Assert.Equal(GlobalEnum.ContentsSub.None, GlobalData.Instance.g_ActiveContents);

		// The buttons are live on the way back, and the next tab opens its own contents.
		Frames.Tap("Home/Store");
		Assert.True(Frames.RunUntil(() => Frames.Active("ContentsControl/Store(Clone)"), 1f));
		Assert.False(Frames.Active("ContentsControl/Option(Clone)"));
	}

	[Fact]
	public void AFormalLoginIsRefusedOnTheTitleThenAccepted()
	{
		BootToTitle();
		Type("m_IdField", "player1");
		Type("m_PasswordField", "wrong");
		Frames.Tap("Title/m_LoginButton");
		Assert.True(NetworkRig.Run(() => Frames.Active("Popup_Alert"), true));
		Assert.True(Frames.Active("GUI_Main/Title"));

		Frames.Tap("Popup_Alert/m_Button1");
		Type("m_PasswordField", "secret1");
		Frames.Tap("Title/m_LoginButton");
		Assert.True(NetworkRig.Run(() => Frames.Active("GUI_Main/Home"), true));
		Assert.Equal("Player1", NetworkData.Instance.UserNickname);
	}

	[Fact]
	public void AMissionChangeAtHomeAsksAgainAndShowsTheRefresh()
	{
		G2C_RequestMyMissionInfoAck before = GlobalData.Mission.MyMissionInfo;
		NetworkRig.GuestAtHome(m_Servers);
		Assert.True(NetworkRig.Run(() => GlobalData.Mission.MyMissionInfo != before, true));
		Assert.False(Frames.Active("GUI_Main/RefreshMission"));

		GlobalData.Mission.OnMissionDataChanged();
		Assert.True(NetworkRig.Run(() => Frames.Active("GUI_Main/RefreshMission"), true));
	}
}
