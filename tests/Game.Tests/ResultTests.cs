/*
 * Drives the result screen after a play against a Servers instance started for each test. The
 * songs are never really played: EnterPlay logs a guest in and saves the songs in NowPlayData,
 * Played writes the record the engine would leave, and loading the result sub-scene or the Play
 * scene sends the results. The tests check what the ack changes (class-up reward, coins, gems, the
 * best score kept on the servers), the retry path with its gem check, the album result with its
 * rows, and adding a song to an album.
 */
using System;
using System.Collections.Generic;
using ServerStandIn;
using UnityEngine;
using Xunit;

public class ResultTests : IDisposable
{
	readonly Servers m_Servers = NetworkRig.StartServers();

	public void Dispose()
	{
		NetworkRig.DropNetwork();
		m_Servers.Dispose();
	}

	static _GetMusicInfobyMyAlbumIDX Song(int musicIdx, string title)
	{
		// album_idx is the hundreds of the song index: 101 gives 1 and 201 gives 2.
		return new _GetMusicInfobyMyAlbumIDX { music_idx = musicIdx, title = title, purchase_cash_cost = 1, album_idx = musicIdx / 100 };
	}

	// What the play engine leaves in a song's record at its end.
	static void Played(PlayMusicData data, int score, int excellent, int good)
	{
		// The score goes into both fields, and the combo equals the note count, so the record is a
		// full combo with no misses; for example 90 excellent and 10 good give 100 notes.
		data.score = data.m_nScoreBoard.score = score;
		data.total_note = data.max_combo_count = excellent + good;
		data.excellent_count = excellent;
		data.good_count = good;
		data.is_played = true;
	}

	// A new guest, logged in, in the Play scene with these songs; a single play runs until its cost check is answered.
	NowPlayData EnterPlay(bool album, params _GetMusicInfobyAlbumIDX[] songs)
	{
		NetworkRig.Boot(m_Servers.LoginPort);
		Assert.True(NetworkRig.Join(true));
		NowPlayData npd = GlobalData.Instance.g_NowPlayData;
		npd.SavePlayData(new List<_GetMusicInfobyAlbumIDX>(songs), 0, 1);
		// Both album flags are set together, from the same argument.
		npd.is_album_play = npd.is_album_play_stop = album;
		if (!album)
		{
			// For a single play, loading the Play scene starts the cost check; bPlayState turns
			// true once the servers answer it. An album caller loads the scene itself, after it
			// has set its records and its handler.
			EngineHost.LoadScene("Play");
			Assert.True(NetworkRig.Run(() => Network.Instance.GameServer.bPlayState, true));
		}
		return npd;
	}

	// A single play of a song, ended by the engine with these results: the result screen opens.
	NowPlayData EndSinglePlay(int score, int excellent, int good)
	{
		NowPlayData npd = EnterPlay(false, Song(101, "Morning Line"));
		Played(npd.GetCurrentMusicData(), score, excellent, good);
		// Opening the result sub-scene sends the play's result, as at the end of a song.
		GUI_GamePlay.Ptr.LoadSubScene(GUI_GamePlay.SubScene.Result);
		return npd;
	}

	[Fact]
	public void APlaysResultIsSentAndItsAckAppliedThenRetryPlaysAgain()
	{
		EndSinglePlay(300000, 90, 10);
		Assert.True(NetworkRig.Run(() => Frames.Active("Popup_Alert_ClassUp(Clone)"), true));

		// 300 exp crosses into the second class: its reward is queued and shown; a clear grade gives a gem.
		Assert.Equal(2, GUI_GamePlay.Ptr.m_listLevelUpReward[0].now_level);
		NetworkData data = NetworkData.Instance;
		// 29 is the guest's 30 coins less the 1-coin cost of the song.
		Assert.Equal(29, data.Coin);
		Assert.Equal(11, data.GEM);
		Assert.Equal(2, data.UserLevel);
		Assert.Equal("300000", GameObject.Find("m_ResultSingle/m_Score").GetComponent<FT_Text>().m_SettedText);
		Assert.Equal("90", GameObject.Find("m_DetailInfo/m_ExcelentValueText").GetComponent<FT_Text>().m_SettedText);
		Assert.True(GameObject.Find("m_NewRecord") != null);
		User guest = m_Servers.State.Players.users.Find(u => u.nickname == data.UserNickname);
		// The servers keep the best score for each song and key level.
		Assert.Equal(300000, guest.Best(101, GlobalData.Instance.GetKeyLevelType()).score);

		Frames.Tap("Popup_Alert_ClassUp(Clone)/m_OK");
		// The extra frame lets the OK tap take the reward off the queue and close the popup.
		EngineHost.Frame();
		Assert.Empty(GUI_GamePlay.Ptr.m_listLevelUpReward);
		Assert.False(Frames.Active("Popup_Alert_ClassUp(Clone)"));

		// Short of the chips' gems: the alert's cancel gives the buttons back.
		GlobalData.Instance.GemCountOfChip = 100;
		Frames.Tap("Retry");
		EngineHost.Frame();
		Frames.Tap("GUI_Alert(Clone)/m_cancel");
		Assert.True(GameObject.Find("Retry").GetComponent<UIButton>().controlIsEnabled);
		GlobalData.Instance.GemCountOfChip = 0;

		Frames.Tap("Retry");
		Assert.True(NetworkRig.Run(() => Network.Instance.GameServer.bPlayState, true));
		// The retry costs one more coin: 29 becomes 28.
		Assert.Equal(28, data.Coin);
	}

	[Fact]
	public void AnAlbumResultSendsOneEntryASongAndARowOpensThatSong()
	{
		NowPlayData npd = EnterPlay(true, Song(101, "Morning Line"), Song(201, "Last Tram"));
		Played(npd.GetPlayList()[0], 50000, 40, 10);
		Played(npd.GetPlayList()[1], 70000, 50, 0);
		G2C_SetMyAlbumGameplayResultAck ack = null;
		NetworkHandler.delegateOnReceivedPacket<G2C_SetMyAlbumGameplayResultAck> handler = p => ack = p;
		// The handler is added before the scene loads, so an ack that arrives early is not missed.
		NetworkHandler.Instance.Add_G2C_Handler(handler);
		EngineHost.LoadScene("Play");
		Assert.True(NetworkRig.Run(() => ack != null && npd.mission_step == 2, true));
		NetworkHandler.Instance.Remove_G2C_Handler(handler);

		// One entry per song, in play-list order.
		Assert.Equal(new[] { 101, 201 }, ack.list.ConvertAll(r => r.music_idx));
		Assert.Equal(120, ack.added_exp);
		Assert.StartsWith("Last Tram 70000", GameObject.Find("m_Rows[1]").GetComponent<FT_Text>().m_SettedText);
		// Only the two played songs get rows; a third row stays inactive.
		Assert.False(Frames.Active("m_Rows[2]"));

		Frames.Tap("m_Rows[1]");
		// Tapping a row shows that song's single result in place of the album result, and Back
		// brings the album result back.
		Assert.Equal("Last Tram", GameObject.Find("m_ResultSingle/m_Title").GetComponent<FT_Text>().m_SettedText);
		Assert.Equal("70", GameObject.Find("m_ResultSingle/m_Exp").GetComponent<FT_Text>().m_SettedText);
		Assert.False(Frames.Active("m_ResultAlbum"));
		Frames.Tap("Back");
		Assert.True(Frames.Active("m_ResultAlbum"));
	}

	static string AlertText()
	{
		// A frame is run first so that the alert is built before it is read.
		EngineHost.Frame();
		GUI_Alert alert = (GUI_Alert)UnityEngine.Object.FindObjectOfType(typeof(GUI_Alert));
		string text = alert.m_text1.m_SettedText;
		// The alert is destroyed at once, so the next FindObjectOfType finds the next alert, not
		// this one.
		UnityEngine.Object.DestroyImmediate(alert.gameObject);
		return text;
	}

	[Fact]
	public void AddToAlbumMakesTheFirstAlbumAndRefusesADuplicateOrAFullAlbum()
	{
		EndSinglePlay(1000, 10, 0);
		// Retry becomes enabled once the result handling has finished.
		Assert.True(NetworkRig.Run(() => Frames.Active("Retry") && GameObject.Find("Retry").GetComponent<UIButton>().controlIsEnabled, true));

		// No album yet: the one row makes the first album with the song.
		Frames.Tap("AddAlbum");
		Assert.True(NetworkRig.Run(() => Frames.Active("GUI_AddAlbum(Clone)/m_Rows[0]"), true));
		Frames.Tap("GUI_AddAlbum(Clone)/m_Rows[0]");
		FT_Text row = GameObject.Find("GUI_AddAlbum(Clone)/m_Rows[0]").GetComponent<FT_Text>();
		// The row shows the new album's title key and its song count out of 10.
		Assert.True(NetworkRig.Run(() => row.m_SettedText == "MYALBUM_DEFAULT 1/10", true));
		User guest = m_Servers.State.Players.users.Find(u => u.nickname == NetworkData.Instance.UserNickname);
		Assert.Equal(new List<int> { 101 }, guest.my_albums[0].songs);

		Frames.Tap("GUI_AddAlbum(Clone)/m_Rows[0]");
		// The same song again gives the duplicate alert.
		Assert.Equal("MYALBUM_ADD_ALREADY", AlertText());
		Frames.Tap("GUI_AddAlbum(Clone)/m_Close");

		G2C_RequestMyAlbumListAck full = new G2C_RequestMyAlbumListAck { albumList = new List<_GetMyAlbumInfo> { new _GetMyAlbumInfo { title = "Full",
			album_music_idx1 = 1, album_music_idx2 = 2, album_music_idx3 = 3, album_music_idx4 = 4, album_music_idx5 = 5,
			album_music_idx6 = 6, album_music_idx7 = 7, album_music_idx8 = 8, album_music_idx9 = 9, album_music_idx10 = 10 } } };
		// The ack, with all ten slots filled, is applied without a round trip to the servers;
		// after a frame, a tap on the row gives the full-album alert.
		new GUI_AddAlbum().RequestMyAlbumListAck(full);
		EngineHost.Frame();
		Frames.Tap("GUI_AddAlbum(Clone)/m_Rows[0]");
		Assert.Equal("MYALBUM_FULL", AlertText());
	}
}
