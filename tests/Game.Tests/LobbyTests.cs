using System;
using System.Collections.Generic;
using MNS;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	// The Start scene's boot, on to the lobby's Title.
	static void BootToTitle()
	{
		Frames.Boot();
		Assert.True(Frames.RunUntil(() => Frames.Active("GUI_Main/Title")));
	}

	// The open alert popup, once it has started.
	static Popup_Alert Alert()
	{
		EngineHost.Frame();
		return (Popup_Alert)UnityEngine.Object.FindObjectOfType(typeof(Popup_Alert));
	}

	// A screen that records its activation steps, with the screens active at each.
	class Probe : GUIBehaviour
	{
		public GlobalEnum.GUIType m_Type;
		public static List<string> Steps = new List<string>();

		public override int GetGUIType() { return (int)m_Type; }
		protected override void PreActivation() { Record("in"); }
		protected override void PostActivation() { Record("shown"); }
		protected override void PreDeactivation() { Record("out"); }

		void Record(string step)
		{
			string active = "";
			foreach (Probe p in transform.parent.GetComponentsInChildren<Probe>(true))
				if (p.gameObject.active) active += " " + p.m_Type;
			Steps.Add(m_Type + " " + step + ":" + active);
		}
	}

	[Fact]
	public void ActiveGUIClosesTheCurrentScreenBeforeOpeningTheNextOneEvenTheSame()
	{
		Frames.Boot();
		EngineHost.RegisterScene(Scenes.MainScene, () => {
			GUI_Main main = new GameObject("GUI_Main").AddComponent<GUI_Main>();
			foreach (GlobalEnum.GUIType type in new[] { GlobalEnum.GUIType.Title, GlobalEnum.GUIType.Home })
			{
				GameObject go = new GameObject(type.ToString());
				go.transform.parent = main.transform;
				go.AddComponent<Probe>().m_Type = type;
			}
		});
		Probe.Steps.Clear();
		Assert.True(Frames.RunUntil(() => Frames.Active("GUI_Main/Title")));

		GUI_Main.Instance.ActiveGUI(GlobalEnum.GUIType.Home, true);
		GUI_Main.Instance.ActiveGUI(GlobalEnum.GUIType.Home, true);
		Assert.Equal(new[] {
			"Title in:", "Title shown: Title",
			"Title out: Title", "Home in:", "Home shown: Home",
			"Home out: Home", "Home in:", "Home shown: Home",
		}, Probe.Steps);
		Assert.Equal(GlobalEnum.GUIType.Home, GlobalData.Instance.g_LastGUI);
	}

	[Fact]
	public void ServerDisconnectsAreRoutedByTheirCode()
	{
		BootToTitle();
		GUI_Main main = GUI_Main.Instance;

		// A duplicate login: its alert, then the Title with the login forgotten.
		main.ActiveGUI(GlobalEnum.GUIType.Home, true);
		GlobalData.Instance.UserName = "player1";
		NetworkHandler.Instance.ServerDisconnected(ServerType.GAME, (int)DisconnectErrorCode.LoginDuplication, "");
		Assert.Equal("LOGIN_DUPLICATION", Alert().m_Text1.m_SettedText);
		Frames.Tap("Popup_Alert/m_Button1");
		Assert.True(Frames.Active("GUI_Main/Title"));
		Assert.Equal("", GlobalData.Instance.UserName);

		// Another code: an alert with the server's message, whose OK goes back to the Title.
		main.ActiveGUI(GlobalEnum.GUIType.Home, true);
		NetworkHandler.Instance.ServerDisconnected(ServerType.GAME, (int)DisconnectErrorCode.ServerDown, "down");
		Assert.Equal("down", Alert().m_Text2.m_SettedText);
		Frames.Tap("Popup_Alert/m_Button1");
		Assert.True(Frames.Active("GUI_Main/Title"));

		// The version check: its OK opens the store page of the build and ends the app.
		List<string> log = new List<string>();
		Action<LogType, string> listen = (type, text) => log.Add(text);
		EngineHost.LogMessage += listen;
		try
		{
			NetworkHandler.Instance.ServerDisconnected(ServerType.LOGIN, (int)DisconnectErrorCode.VersionCheckError, "old");
			Assert.Equal("old", Alert().m_Text2.m_SettedText);
			Frames.Tap("Popup_Alert/m_Button1");
			Assert.Contains("OpenURL: http://update.example/playversion.html", log);
			Assert.True(Frames.RunUntil(() => EngineHost.QuitRequested, 1f));
		}
		finally
		{
			EngineHost.LogMessage -= listen;
		}
	}

	[Fact]
	public void TicketRemindersAreScheduledFromTheExpiryTime()
	{
		BootToTitle();
		NetworkData data = NetworkData.Instance;
		List<string> log = new List<string>();
		Action<LogType, string> listen = (type, text) => log.Add(text);
		EngineHost.LogMessage += listen;
		try
		{
			// Two days and a second left: the reminder a second from now, the expiry popup and the
			// push at the expiry.
			data.ServerTime = DateTime.Now;
			data.TicketExpiredAt = data.ServerTime.AddDays(2).AddSeconds(1);
			GUI_Main.Instance.UpdateTicketExpireTime();
			Assert.Contains(log, line => line.Contains("ScheduleLocalNotification|1728"));
			Assert.True(GUI_Main.Instance.IsInvoking("ShowPopupTicketExpire"));
			Assert.True(Frames.RunUntil(() => Alert() != null, 2f));
			Assert.Equal("TICKET_REMAIN", Alert().m_Text1.m_SettedText);
			Frames.Tap("Popup_Alert/m_Button1");

			// One second left: only the expiry popup, a second from now.
			data.TicketExpiredAt = DateTime.Now.AddSeconds(1);
			GUI_Main.Instance.UpdateTicketExpireTime();
			Assert.False(GUI_Main.Instance.IsInvoking("ShowPopupTicketRemain"));
			Assert.True(Frames.RunUntil(() => Alert() != null, 2f));
			Assert.Equal("TICKET_EXPIRE", Alert().m_Text1.m_SettedText);
		}
		finally
		{
			EngineHost.LogMessage -= listen;
		}
	}

	[Fact]
	public void EachLevelUpRewardIsShownOnce()
	{
		BootToTitle();
		GlobalData.Instance.NoticeDate = DateTime.Today.Day;
		NetworkData.Instance.levelUpRewardInfo = new List<LevelUpReward> { new LevelUpReward(), new LevelUpReward() };
		GUI_Main.Instance.ActiveGUI(GlobalEnum.GUIType.Home, true);

		EngineHost.Frame();
		Frames.Tap("Popup_ClassUp_Reward_NoItem/m_OK");
		EngineHost.Frame();
		Frames.Tap("Popup_ClassUp_Reward_NoItem/m_OK");
		EngineHost.Frame();
		Assert.False(Frames.Active("Popup_ClassUp_Reward_NoItem"));
		Assert.Empty(NetworkData.Instance.levelUpRewardInfo);
	}

	[Fact]
	public void HomeButtonsTakeInputWithoutANoticeToShowAndTheBackButtonActsOnceAHighlight()
	{
		BootToTitle();
		List<string> log = new List<string>();
		Action<LogType, string> listen = (type, text) => log.Add(text);
		EngineHost.LogMessage += listen;
		try
		{
			// The day's notice is due but there is none: the menu is live at once.
			GUI_Main.Instance.ActiveGUI(GlobalEnum.GUIType.Home, true);
			Frames.Tap("Home/Option");
			Assert.True(Frames.RunUntil(() => Frames.Active("BackButton/Back"), 1f));

			// A second tap while the first one's highlight plays goes nowhere.
			log.Clear();
			Frames.Tap("BackButton/Back");
			Frames.Tap("BackButton/Back");
			Frames.RunUntil(() => false, 1f);
			Assert.True(Frames.Active("GUI_Main/Home"));
			Assert.Single(log, line => line == "PreActivation()");
		}
		finally
		{
			EngineHost.LogMessage -= listen;
		}
	}
}
