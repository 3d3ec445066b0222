using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// The music list and the song card, against the server stand-in.
public class MusicListTests : IDisposable
{
	readonly Servers m_Servers = NetworkRig.StartServers();

	public void Dispose()
	{
		NetworkRig.DropNetwork();
		m_Servers.Dispose();
	}

	// A guest logged in, on the music list of Home's Start.
	void OpenMusicList()
	{
		NetworkRig.GuestAtHome(m_Servers);
		Frames.Tap("Home/Start");
		Assert.True(NetworkRig.Run(() => Rows().Count > 0, true));
	}

	static List<string> Rows()
	{
		GameObject list = GameObject.Find("MusicSelect(Clone)/m_MusicList");
		if (list == null) return new List<string>();
		return list.GetComponentsInChildren<FT_Text>().Select(t => t.m_SettedText.Split(" / ")[0]).ToList();
	}

	static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<FT_Text>().m_SettedText;
	}

	// A menu button's tap reports once its click highlight is over.
	static void TapMenu(string path, Func<bool> done)
	{
		Frames.Tap(path);
		Assert.True(NetworkRig.Run(done, true));
	}

	static void Search(string word)
	{
		if (word == null) GameObject.Find("SOLVETRA_Keyboard").SendMessage("TriggerKeyboardInput");
		else GameObject.Find("SOLVETRA_Keyboard").SendMessage("TriggerKeyboardInput", word);
		GameObject.Find("SOLVETRA_Keyboard").SendMessage("TriggerKeyboardShow", "false|false");
	}

	[Fact]
	public void TheListsComeFromTheServerBySortFilterAndSearch()
	{
		OpenMusicList();
		Assert.Equal(new[] { "Morning Line", "Paper Kites", "Last Tram", "Neon Rain", "Etude in Blue" }, Rows());

		TapMenu("MainMenu/MUSICLIST_Sort", () => Text("m_ListTitle") == "MUSICLIST_Sort_NAVITEXT");
		Assert.Equal("Etude in Blue", Rows()[1]);
		TapMenu("SubMenu/SORT_Title", () => Rows()[0] == "Etude in Blue" && Rows()[1] == "Last Tram");
		TapMenu("MainMenu/MUSICLIST_MusicList", () => Text("m_ListTitle") == "MUSICLIST_MusicList_NAVITEXT");
		TapMenu("SubMenu/FILTER1", () => Rows().Count == 2);
		Assert.Equal(new[] { "Morning Line", "Paper Kites" }, Rows());

		TapMenu("MainMenu/MUSICLIST_Search", () => SOLVETRA_KeyboardHelper.Instance.IsOpenKeyboard);
		Search("tram");
		Assert.True(NetworkRig.Run(() => Rows().Count == 1, true));
		Assert.Equal("Last Tram", Rows()[0]);

		// An empty keyword is refused by the field's check, and nothing is asked.
		Frames.Tap("MusicSelect(Clone)/m_TextField");
		Search(null);
		EngineHost.Frame();
		Assert.Equal("SEARCH_STRINGLENGTH", Text("Popup_Alert/m_Text1"));
		Assert.Equal("Last Tram", Rows().Single());
	}

	[Fact]
	public void TheCardBuysASongWithGemsAndSendsTheShortOfGemsToTheStore()
	{
		OpenMusicList();
		Frames.Tap("m_MusicList/Item2");
		Assert.True(NetworkRig.Run(() => Frames.Active("m_MusicSelect/m_TitleText") && Text("m_MusicSelect/m_TitleText") == "Last Tram", true));
		Assert.Equal("-", Text("m_MusicSelect/m_BestScoreText"));

		Assert.True(Frames.RunUntil(() => Frames.Active("m_PointGemPanel/m_btnPurchase")));
		Frames.Tap("m_PointGemPanel/m_btnPurchase");
		EngineHost.Frame();
		Frames.Tap("Popup_PurchaseMusic/m_Button2");
		Assert.True(NetworkRig.Run(() => Frames.Active("Popup_PurchaseAlert"), true));
		EngineHost.Frame();
		Assert.Equal(5, NetworkData.Instance.GEM);
		Assert.Equal("CASHPANEL_PURCHASE", Text("m_imgPurchase/m_txtPurchase"));
		Assert.False(GameObject.Find("GUI_Main").GetComponent<GUI_Main>().m_BlockInput.active);
		Frames.Tap("Popup_PurchaseAlert/m_Button1");

		// Neon Rain costs 8 gems: short, and the alert's second button opens the store on gems.
		Frames.Tap("m_MusicSelect/m_NextBtn");
		Assert.True(Frames.RunUntil(() => Text("m_MusicSelect/m_TitleText") == "Neon Rain" && Frames.Active("m_PointGemPanel/m_btnPurchase")));
		Frames.Tap("m_PointGemPanel/m_btnPurchase");
		EngineHost.Frame();
		Frames.Tap("Popup_PurchaseMusic/m_Button2");
		EngineHost.Frame();
		Assert.Equal("SHOP_GEMFailed", Text("Popup_PurchaseAlert/m_Text1"));
		Frames.Tap("Popup_PurchaseAlert/m_Button2");
		Assert.True(Frames.RunUntil(() => Frames.Active("ContentsControl/Store(Clone)")));
		Assert.Equal(GlobalEnum.SubMenus.STOREPOINTGEM_Gem, GlobalData.Instance.g_eSelectedStoreSubmenu);
		Assert.Equal(5, NetworkData.Instance.GEM);
	}

	[Fact]
	public void TheBuyButtonOfAFreeSongIsDisabledAndOfTheNextCardsSongLive()
	{
		OpenMusicList();
		Frames.Tap("m_MusicList/Item0");
		Assert.True(Frames.RunUntil(() => Frames.Active("m_PointGemPanel/m_btnPurchase")));
		UIButton buy = GameObject.Find("m_PointGemPanel/m_btnPurchase").GetComponent<UIButton>();
		Assert.False(buy.controlIsEnabled);

		// The card closed and opened on a song for coins.
		Frames.Tap("m_MusicSelect/m_CloseBtn");
		Assert.True(Frames.RunUntil(() => Frames.Active("m_MusicList/Item1")));
		Frames.Tap("m_MusicList/Item1");
		Assert.True(NetworkRig.Run(() => Frames.Active("m_PointGemPanel/m_btnPurchase") && Text("m_MusicSelect/m_TitleText") == "Paper Kites", true));
		Assert.True(buy.controlIsEnabled);
	}

	[Fact]
	public void PlayLoadsTheSongFilesAndAFailedDownloadGivesTheCardBack()
	{
		OpenMusicList();
		Frames.Tap("m_MusicList/Item0");
		Assert.True(NetworkRig.Run(() => Frames.Active("m_MusicSelect/m_TitleText") && Text("m_MusicSelect/m_TitleText") == "Morning Line", true));

		// A song whose files the server does not have: the alert, and the card takes a new tap.
		MusicSelect card = GameObject.Find("m_MusicSelect").GetComponent<MusicSelect>();
		card.CurrentMusicInfo.music_asset_idx = "M999";
		Frames.Tap("m_MusicSelect/m_PlayBtn");
		Assert.True(NetworkRig.Run(() => Frames.Active("Popup_Alert"), true));
		EngineHost.Frame();
		Assert.Equal("DownloadFailed", Text("Popup_Alert/m_Text1"));
		// The lobby slides back in (0.5 s), then the card's cancel handler lets it play again.
		Frames.RunUntil(() => false, 0.6f);

		card.CurrentMusicInfo.music_asset_idx = "M101";
		Frames.Tap("m_MusicSelect/m_PlayBtn");
		Assert.True(NetworkRig.Run(() => GlobalData.Instance.g_NowPlayData.GetNoteData() != null, true));
		Assert.Contains("Morning Line", System.Text.Encoding.UTF8.GetString(GlobalData.Instance.g_NowPlayData.GetNoteData()));
		Assert.Equal(0.25f, GlobalData.Instance.g_NowPlayData.GetAudioClipData()["music.wav"].length);
		Assert.True(NetworkRig.Run(() => Application.loadedLevelName == "Play", true));
		Assert.Equal(101, GlobalData.Instance.g_NowPlayData.GetCurrentMusicData().mMusicInfo.music_idx);
	}

	[Fact]
	public void TheRechargeTimerAddsTheCoinsOfEachStepPassedUpToTheMaximum()
	{
		NetworkData data = NetworkData.Instance;
		data.Clear();
		data.recharge_max_coin = 30;
		data.recharge_time = 10;
		data.Coin = 27;
		data.CoinRechargeAt = DateTime.Now - TimeSpan.FromMinutes(25);
		int called = 0;
		CoinRechargeTimer timer = new GameObject("timer").AddComponent<CoinRechargeTimer>();
		timer.m_Text = new GameObject("text").AddComponent<FT_Text>();

		timer.Active(() => called++);
		Assert.Equal(29, data.Coin);
		Assert.Equal(1, called);
		Assert.True(timer.IsTick());
		Assert.Matches("^0(4:5.|5:00)$", timer.m_Text.m_SettedText);

		data.CoinRechargeAt -= TimeSpan.FromMinutes(100);
		timer.Tick();
		Assert.Equal(30, data.Coin);
		timer.Tick();
		Assert.False(timer.IsTick());
		Assert.Equal(2, called);
	}
}
