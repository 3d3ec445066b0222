/*
 * Each test starts its own Servers, logs a guest in through the Title with whole frames, and
 * drives the store by tapping controls or by sending native-plugin callbacks (receipts, keyboard
 * input, ad video) to their GameObjects with SendMessage. Native commands and opened URLs are
 * checked through every engine log message, collected in m_Log. Server rules are set before login
 * so that the config sent at login carries them. Dispose clears the static flags that outlive a
 * test: Servers.AcceptReceipts and the purchase and ad flags in NetworkData.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ServerStandIn;
using UnityEngine;
using Xunit;

// The store against the server stand-in: a product paid through the build's store (refused unless the
// test accepts receipts), each build's receipt request, the songs for sale, the ad video's coins.
public class StoreTests : IDisposable
{
	readonly Servers m_Servers = NetworkRig.StartServers();
	/// <summary>
	/// The list is filled from the constructor's subscription and unsubscribed in Dispose, so a
	/// later test's log messages do not reach this instance.
	/// </summary>
	readonly List<string> m_Log = new List<string>();

	public StoreTests()
	{
		EngineHost.LogMessage += OnLog;
	}

	void OnLog(LogType type, string text)
	{
		m_Log.Add(text);
	}

	public void Dispose()
	{
		EngineHost.LogMessage -= OnLog;
		Servers.AcceptReceipts = false;
		// The config's flags live in NetworkData, which outlives the test.
		NetworkData.Instance.isWebPurchase = false;
		NetworkData.Instance.ADPopcorn = false;
		NetworkRig.DropNetwork();
		m_Servers.Dispose();
	}

	void GuestAtHome()
	{
		NetworkRig.Boot(m_Servers.LoginPort);
		Assert.True(Frames.RunUntil(() => Frames.Active("GUI_Main/Title")));
		Frames.Tap("Title/m_StartButton");
		// Unlike NetworkRig.GuestAtHome, this also waits for the game-config log line, so the
		// web-purchase and ad flags are applied before the store opens.
		Assert.True(NetworkRig.Run(() => Frames.Active("GUI_Main/Home") && m_Log.Contains("**************** OnG2C_GameConfigSettings"), true));
		TapOnceStarted("Popup_Alert/m_Button1");
	}

	// The control is tapped once shown and started (its tap handler is set in Start).
	static void TapOnceStarted(string path)
	{
		Assert.True(Frames.RunUntil(() => Frames.Active(path), 1f));
		// One more frame lets Start run, which sets the tap handler.
		EngineHost.Frame();
		Frames.Tap(path);
	}

	static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<FT_Text>().m_SettedText;
	}

	static void Send(string target, string method, string arg)
	{
		// This calls the method by name with a string argument, the way a native plugin's callback
		// arrives.
		GameObject.Find(target).SendMessage(method, arg);
	}

	[Fact]
	public void ACoinProductIsPaidThroughTheStoreBuildOnlyWhenTheServerTakesTheReceipt()
	{
		GuestAtHome();
		Frames.Tap("Home/Store");
		TapOnceStarted("m_pointRootObject/m_CoinBtn[1]");
		Assert.Equal("300 + 30 POINT", Text("m_CoinBtn[1]/m_AmountText"));
		// The payment request goes out as a native command that carries the product id and the
		// user index.
		Assert.Contains("Native Command : SOLVETRAIAPCommand:IAPRequestPayment|cash.point_bag|" + NetworkData.Instance.UserIndex, m_Log);

		// The device's receipt: refused, the balances stay; accepted, the ack's balances count.
		long coin = NetworkData.Instance.Coin;
		string receipt = "{\"productId\":\"cash.point_bag\"}|signature";
		Send("SOLVETRA_IAP", "TriggerIAPPaymentReceiptEventWithGooglePlay", receipt);
		// AcceptReceipts is still false, so the servers refuse the receipt with error 9999 and the
		// coin balance stays the same.
		Assert.True(NetworkRig.Run(() => m_Log.Exists(l => l.EndsWith("ERROR_CODE : 9999")), true));
		Assert.Equal(coin, NetworkData.Instance.Coin);

		Servers.AcceptReceipts = true;
		Send("SOLVETRA_IAP", "TriggerIAPPaymentReceiptEventWithGooglePlay", receipt);
		// Once receipts are accepted, the same receipt adds 330 coins: the button's 300 plus its
		// 30 bonus.
		Assert.True(NetworkRig.Run(() => NetworkData.Instance.Coin == coin + 330, true));
	}

	[Fact]
	public void WhereWebPaymentIsOnAProductAsksForTheAppOrTheWebPage()
	{
		// This is set before login, so the config the client receives turns web payment on.
		m_Servers.State.Rules.config.isWebPurchase = true;
		GuestAtHome();
		Frames.Tap("Home/Store");
		TapOnceStarted("m_pointRootObject/m_CoinBtn[1]");
		TapOnceStarted("Popup_PurchaseSelect/m_WebButton");
		Assert.Contains("OpenURL: http://pay.store.example/step3.php?payBYClient=ObroRelU&usernick=" + NetworkData.Instance.UserNickname + "&itemtype=1&itemvalue=2", m_Log);
		// Choosing the web page sends no native payment request.
		Assert.DoesNotContain(m_Log, l => l.Contains("IAPRequestPayment"));
	}

	static void Expect<T>(List<Type> got)
	{
		NetworkHandler.Instance.Add_G2C_Handler<T>(p => got.Add(typeof(T)));
	}

	[Fact]
	public void EachStoreBuildSendsTheReceiptOfItsStoreAsItsOwnRequest()
	{
		// The same time string is reused in the three receipts that have a time field.
		const string time = "20131018124159918";
		// Each entry gives a build, the plugin callback its store uses, a receipt in that
		// callback's format, and the ack type its request is answered with.
		var builds = new (ApplicationIdentifier build, string trigger, string receipt, Type ack)[] {
			(ApplicationIdentifier.GooglePlay, "TriggerIAPPaymentReceiptEventWithGooglePlay", "data|sig", typeof(G2C_RequestGooglePaymentV3Ack)),
			(ApplicationIdentifier.com_cyrotix_o2jamu, "TriggerIAPPaymentReceiptEvent", "cash.point_clip|t1|receipt|False", typeof(G2C_BuyCoinItemAck)),
			(ApplicationIdentifier.Tstore, "TriggerIAPPaymentTstoreReceiptEvent", time + "|tid|0|7", typeof(G2C_BuyCoinItemTstoreAck)),
			(ApplicationIdentifier.OllehMarket, "TriggerIAPPaymentOllehReceiptEvent", "app|cash.point_clip|tr|" + time, typeof(G2C_BuyCoinItemOllehMarketAck)),
			(ApplicationIdentifier.Pantech, "TriggerIAPPaymentAppsplayReceiptEvent", "iid|1|dev|order|devs|key|" + time, typeof(G2C_BuyCoinItemPantechAppsplayAck)),
			(ApplicationIdentifier.OuterLocal, "TriggerIAPPaymentPlasmaReceipt", "url|name|item|pay|date|price", typeof(G2C_BuyCoinItemSamsungAppsAck)),
			(ApplicationIdentifier.LGUPlus, "TriggerIAPPaymentNaverReceipt", "data|sig", typeof(G2C_RequestNaverPaymentAck)),
		};
		foreach (var b in builds)
		{
			// Bare resets the engine and the client-wide state on each pass, so each build logs in
			// anew; the identifier is set before the IAP object is created and before login.
			NetworkRig.Bare(m_Servers.LoginPort);
			_ObroRelU_Application.Instance.identifier = b.build;
			new GameObject("SOLVETRA_IAP").AddComponent<SOLVETRA_IAP>();
			Assert.True(NetworkRig.Join(false));

			List<Type> got = new List<Type>();
			typeof(StoreTests).GetMethod("Expect", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(b.ack).Invoke(null, new object[] { got });
			Send("SOLVETRA_IAP", b.trigger, b.receipt);
			// The build's name is the failure message, so a failing pass shows which store it was.
			Assert.True(NetworkRig.Run(() => got.Count > 0), b.build.ToString());
		}
	}

	[Fact]
	public void TheMusicMenuListsTheSongsForSaleAndFindsThemByTitle()
	{
		GuestAtHome();
		Frames.Tap("Home/Store");
		Assert.True(Frames.RunUntil(() => Frames.Active("MainMenu/STORE_Music"), 1f));
		Frames.Tap("MainMenu/STORE_Music");
		Assert.True(NetworkRig.Run(() => Frames.Active("m_MusicList/Item0"), true));
		Assert.StartsWith("Paper Kites /", Text("m_MusicList/Item0"));
		// The first music list holds one song; the gem sub-menu lists two.
		Assert.False(Frames.Active("m_MusicList/Item1"));

		Frames.Tap("SubMenu/STOREMUSIC_Gem");
		Assert.True(NetworkRig.Run(() => Frames.Active("m_MusicList/Item1"), true));
		Assert.StartsWith("Last Tram /", Text("m_MusicList/Item0"));
		Assert.StartsWith("Neon Rain /", Text("m_MusicList/Item1"));

		Frames.Tap("SubMenu/STOREMUSIC_Search");
		// The search tab opens the native keyboard; the input callback and then the hide callback
		// run the search.
		Assert.True(Frames.RunUntil(() => m_Log.Contains("Native Command : SOLVETRAKeyboardCommand:OPEN||False|False"), 1f));
		Send("SOLVETRA_Keyboard", "TriggerKeyboardInput", "tram");
		Send("SOLVETRA_Keyboard", "TriggerKeyboardShow", "false|false");
		// Only the matching song is left in the list.
		Assert.True(NetworkRig.Run(() => !Frames.Active("m_MusicList/Item1"), true));
		Assert.StartsWith("Last Tram /", Text("m_MusicList/Item0"));

		// Bought with gems on the song card: its price is taken, and it is no longer for sale.
		long gem = NetworkData.Instance.GEM;
		Frames.Tap("m_MusicList/Item0");
		TapOnceStarted("m_MusicSelect/m_PointGemPanel/m_btnPurchase");
		TapOnceStarted("Popup_PurchaseMusic/m_Button2");
		// After the confirmed purchase the song drops out of the list, and its price of 5 gems is
		// taken.
		Assert.True(NetworkRig.Run(() => !Frames.Active("m_MusicList/Item0"), true));
		Assert.Equal(gem - 5, NetworkData.Instance.GEM);
	}

	[Fact]
	public void AnAdVideoEarnsTheRewardAndTheSongCardsAdButtonStopsAtTheRechargeMaximum()
	{
		m_Servers.State.Rules.config.isAddPopcorn = true;
		GuestAtHome();
		// The config flag shows the Home ad button, which is how the test knows the flag was
		// applied.
		Assert.True(NetworkRig.Run(() => !GameObject.Find("Home/adpopcorn").GetComponent<UIStateToggleBtn>().IsHidden(), true));

		long coin = NetworkData.Instance.Coin;
		Send("AdMob", "videoStart", "");
		Send("AdMob", "videoEnd", "");
		// The start and end callbacks of the video add the rules' reward coins.
		Assert.True(NetworkRig.Run(() => NetworkData.Instance.Coin == coin + m_Servers.State.Rules.ad_reward_coin, true));

		// Over the maximum, the song card's ad button shows the exceed alert instead of a video.
		Frames.Tap("Home/Store");
		TapOnceStarted("MainMenu/STORE_Music");
		Assert.True(NetworkRig.Run(() => Frames.Active("m_MusicList/Item0"), true));
		Frames.Tap("m_MusicList/Item0");
		// The card's ad button has its own control for each orientation.
		Frames.Tap(GlobalData.Instance.CurrentDisplay == ScreenOrientation.Landscape ? "m_MusicSelect/m_AdpopcornBtn_L" : "m_MusicSelect/m_AdpopcornBtn_P");
		Assert.True(Frames.RunUntil(() => Frames.Active("Popup_Alert/m_Text1") && Text("Popup_Alert/m_Text1") == "ADCOLONY_POINT_EXCEED", 1f));
		// No native ad-video command is logged, so no video was started.
		Assert.DoesNotContain("Native Command : SOLVETRAAdMobCommand:showAdVideoBanner", m_Log);
	}
}
