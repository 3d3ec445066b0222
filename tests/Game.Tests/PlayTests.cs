using System;
using System.Collections.Generic;
using System.Text;
using ServerStandIn;
using UnityEngine;
using Xunit;

// The Play scene against the server stand-in: a song from its card, the cost check, the keys
// judged, and the end of the song; and the chart model and judge on their own.
public class PlayTests : IDisposable
{
	readonly Servers m_Servers = NetworkRig.StartServers();

	public void Dispose()
	{
		NetworkRig.DropNetwork();
		m_Servers.Dispose();
	}

	// A guest logged in (30 coins), the song card of "Morning Line" (5 keys, 1 coin) and its Play: the
	// loading (short of coins, when asked, once the card has let it start), then the Play scene until
	// its cost check has started the song.
	GamePlayManager Play(bool lifeGauge = false, bool shortOfCoins = false)
	{
		NetworkRig.GuestAtHome(m_Servers);
		Frames.Tap("Home/Start");
		Assert.True(NetworkRig.Run(() => Frames.Active("m_MusicList/Item0"), true));
		Frames.Tap("m_MusicList/Item0");
		Assert.True(NetworkRig.Run(() => Frames.Active("m_MusicSelect/m_TitleText") && Text("m_MusicSelect/m_TitleText") == "Morning Line", true));
		GlobalData.Instance.OptionKey = GlobalEnum.KEYSELECT.Key_5;
		NetworkData.Instance.isUseLifeGauge = lifeGauge;
		Frames.Tap("m_MusicSelect/m_PlayBtn");
		if (shortOfCoins) NetworkData.Instance.Coin = 0;
		Assert.True(NetworkRig.Run(() => Frames.Active("GamePlayManager") && GamePlayManager.Ptr.enablePause(), true));
		return GamePlayManager.Ptr;
	}

	// Runs the song until the given beat (plus seconds).
	static void At(float beat, float seconds = 0f)
	{
		O2BPMCaurator clock = NoteManager.Ptr.BPM;
		Assert.True(Frames.RunUntil(() => clock.CurrentTime >= clock.GridToTime(beat / O2BPMCaurator.BEATS_PER_MEASURE) + seconds));
	}

	static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<FT_Text>().m_SettedText;
	}

	[Fact]
	public void ASongIsPlayedFromItsKeysToTheEndAndItsPlayIsKept()
	{
		GamePlayManager manager = Play();
		AutoSpriteControlBase[] keys = new AutoSpriteControlBase[5];
		for (int i = 0; i < 5; i++) keys[i] = GameObject.Find("Key" + i).GetComponent<UIButton>();

		At(4);
		keys[0].Tap();
		Assert.Equal("EXCELLENT", Text("GamePlayManager/m_JudgeText"));
		At(5, 0.15f);
		keys[3].Tap();
		Assert.Equal("GOOD", Text("GamePlayManager/m_JudgeText"));
		Assert.Equal("2", Text("GamePlayManager/m_ComboText"));
		At(6, 0.3f);
		Assert.Equal("MISS", Text("GamePlayManager/m_JudgeText"));
		Assert.Equal("0", Text("GamePlayManager/m_ComboText"));

		// The back key pauses: the song clock stops until the pause panel's resume.
		At(7);
		GameObject.Find("SOLVETRA_System").SendMessage("TriggerDeviceKeyPressed", "KEYCODE_BACK");
		float paused = NoteManager.Ptr.BPM.CurrentTime;
		Frames.RunUntil(() => false, 1f);
		Assert.Equal(paused, NoteManager.Ptr.BPM.CurrentTime);
		Frames.Tap("m_PausePanel/m_ResumeButton");

		// The hold from beat 8 to 10 on the middle lane.
		At(8);
		keys[2].Press();
		At(10);
		keys[2].Release();
		Assert.Equal("EXCELLENT", Text("GamePlayManager/m_JudgeText"));

		Assert.True(Frames.RunUntil(() => !manager.enablePause(), 20f));
		PlayMusicData played = GlobalData.Instance.g_NowPlayData.GetCurrentMusicData();
		Assert.True(played.is_played);
		Assert.False(played.is_gameover);
		Assert.Equal(17, played.total_note);
		Assert.Equal(new[] { 3, 1, 13, 2, 1 }, new[] { played.excellent_count, played.good_count, played.miss_count, played.max_combo_count, played.raisedResume_Count });
		Assert.Equal(350, played.m_nScoreBoard.score);
		Assert.Equal(29, NetworkData.Instance.Coin);
	}

	[Fact]
	public void APlayShortOfCoinsIsADemoThatCostsNothing()
	{
		Play(false, true);
		Assert.True(GlobalData.Instance.IsDemoPlay);
		Assert.Equal("DEMO", Text("GamePlayManager/m_JudgeText"));
		Assert.Equal(30, NetworkData.Instance.Coin);
	}

	[Fact]
	public void RunningOutOfLifeEndsThePlayAsGameOver()
	{
		GamePlayManager manager = Play(true);
		Assert.True(Frames.RunUntil(() => !manager.enablePause(), 20f));
		PlayMusicData played = GlobalData.Instance.g_NowPlayData.GetCurrentMusicData();
		Assert.True(played.is_played && played.is_gameover);
		Assert.Equal(10, played.miss_count);
		Assert.Equal("0", Text("GamePlayManager/m_LifeText"));
	}

	// One beat a second; the clock and the judge run as the manager runs them each frame.
	static void Until(NoteManager notes, float seconds)
	{
		while (notes.BPM.CurrentTime < seconds)
		{
			notes.BPM.Tick();
			notes.Tick(false);
		}
	}

	static NoteManager Notes(string chart, int keys, GlobalEnum.CHIP pattern = GlobalEnum.CHIP.None)
	{
		EngineHost.Reset();
		NoteManager notes = new GameObject("NoteManager").AddComponent<NoteManager>();
		notes.LoadChart(Encoding.UTF8.GetBytes(chart));
		notes.Build(keys, pattern);
		return notes;
	}

	static ENOTETYPE[] Types(PlayInfo[] track)
	{
		return Array.ConvertAll(track, n => n.m_eType);
	}

	[Fact]
	public void AChartIsLaidOnTheTracksOfTheKeyCount()
	{
		// Lanes past the key count fold over; a note inside a hold on its track is dropped.
		const string chart = "bpm 120\n# beat lane [length]\n6 1 2\n4 0\n7 6\n7.5 1\n9 3\n";
		NoteManager notes = Notes(chart, 2);
		Assert.Equal(2, notes.Mode.trackInfo.Length);
		Assert.Equal(2, notes.FinalNoteIndex.Length);
		Assert.Equal(new[] { ENOTETYPE.SINGLE, ENOTETYPE.SINGLE }, Types(notes.NoteInfo[0]));
		Assert.Equal(new[] { ENOTETYPE.HOLD, ENOTETYPE.HOLD_END, ENOTETYPE.SINGLE }, Types(notes.NoteInfo[1]));
		O2NoteInfo seven = notes.Mode.trackInfo[0].noteInfo[notes.NoteInfo[0][1].m_nGridIndex];
		Assert.Equal(1.75f, seven.nTune + seven.fGrid);
		Assert.Equal(2f, notes.Grid(1, 1));
		Assert.Equal(5, notes.TotalNoteCount);

		Assert.Equal(new[] { ENOTETYPE.HOLD, ENOTETYPE.HOLD_END, ENOTETYPE.SINGLE }, Types(Notes(chart, 2, GlobalEnum.CHIP.Mirror).NoteInfo[0]));
	}

	[Fact]
	public void APressIsJudgedByItsDistanceAndANotePassingUnjudgedIsAMiss()
	{
		NoteManager notes = Notes("4 0\n8 0\n12 0\n16 0\n20 0\n", 1);
		List<eCHECKRESULT> results = new List<eCHECKRESULT>();
		notes.OnNoteEvent = (key, result, isLong, isFirstLong, isLongStart) => results.Add(result);
		notes.BPM.Start(60);

		Until(notes, 3.5f);
		notes.KeyDown(0);
		Assert.Empty(results);
		Until(notes, 4.05f);
		notes.KeyDown(0);
		Until(notes, 7.85f);
		notes.KeyDown(0);
		Until(notes, 11.75f);
		notes.KeyDown(0);
		Until(notes, 16.25f);
		Until(notes, 20.15f);
		notes.KeyDown(0);
		Assert.Equal(new[] { eCHECKRESULT.CHECK_EXCELLENT, eCHECKRESULT.CHECK_GOOD, eCHECKRESULT.CHECK_MISS, eCHECKRESULT.CHECK_MISS, eCHECKRESULT.CHECK_GOOD }, results);
	}
}
