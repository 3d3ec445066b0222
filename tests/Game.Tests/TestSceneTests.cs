/*
 * Runs each test scene from a fresh boot of the engine host and checks what it shows and logs.
 * Start boots Frames, resets the host, collects log messages into m_Log, loads the scene and steps
 * one frame. Dispose unsubscribes after each test. Tests then drive frames through Frames and read
 * text components or the collected log.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The test scenes, each started on its own as the host's first scene.
public class TestSceneTests : IDisposable
{
	readonly List<string> m_Log = new List<string>();

	void OnLog(LogType type, string message)
	{
		m_Log.Add(message);
	}

	public void Dispose()
	{
		EngineHost.LogMessage -= OnLog;
	}

	// A new start (client state included) on this scene alone, as the host's argument gives it.
	void Start(string scene)
	{
		Frames.Boot();
		EngineHost.Reset();
		// Subscribed before LoadScene so that messages logged while the scene loads also reach
		// m_Log.
		EngineHost.LogMessage += OnLog;
		EngineHost.LoadScene(scene);
		EngineHost.Frame();
	}

	static string Text(string path)
	{
		// Throws if no object matches the path or it lacks an FT_Text, so the test fails at that
		// lookup.
		return GameObject.Find(path).GetComponent<FT_Text>().m_SettedText;
	}

	[Fact]
	public void GameTestScenePlaysItsChartToTheEnd()
	{
		Start("GameTestScene");
		O2BPMCaurator clock = NoteManager.Ptr.BPM;
		// Waits until the clock reaches grid 1, so the tap lands on that grid's note.
		Assert.True(Frames.RunUntil(() => clock.CurrentTime >= clock.GridToTime(1)));
		Frames.Tap("m_NoteRenderer/Key0");
		Assert.Equal("EXCELLENT", Text("GamePlayManager/m_JudgeText"));
		Assert.True(Frames.RunUntil(() => !GamePlayManager.Ptr.enablePause(), 20f));
		// The exact line pins the whole run: the tap's one excellent, sixteen misses, max combo 1.
		Assert.Contains("[GamePlayManager] Song end score:100 excellent:1 good:0 miss:16 max combo:1", m_Log);
	}

	[Fact]
	public void TheExplosionChipJudgesItsMeasuresNotesAndFeedsTheirCombosBeforeItEnds()
	{
		Start("GameTestScene");
		ChipInfo explosion = new ChipInfo { eID = GlobalEnum.CHIP.Explosion };
		explosion.nProperty.AddRange(new int[] { 2, 1, (int)eCHECKRESULT.CHECK_EXCELLENT, 1 });
		GamePlayManager.Ptr.SetChipData(explosion, null, null);

		// Two measures at 140 bpm: the notes of beats 4 to 7 and the hold at 8.
		O2BPMCaurator clock = NoteManager.Ptr.BPM;
		// The combo is read only after the grid passes end, so every note in the span has been
		// judged.
		float end = clock.CurrentGrid + 2;
		Frames.Tap("m_NoteRenderer/m_ActiveChip");
		Assert.True(Frames.RunUntil(() => clock.CurrentGrid > end));
		Assert.Equal("5", Text("GamePlayManager/m_ComboText"));
	}

	[Fact]
	public void FlashTestSceneStartsTheManagerWithTheChosenChips()
	{
		Start("FlashTestScene");
		Assert.Equal("Explosion | None | BigPattern", Text("m_NoteRenderer/m_ChipIcons"));
		Assert.True(ChipInGameManager.Instance.HasActive);
		Assert.Equal(GlobalEnum.CHIP.BigPattern, GamePlayManager.Ptr.m_pattern);
		Assert.True(Frames.Active("SOCKET_CHIPICON_OUTLINE_RIGHT_DOWN/ChipExplosion_COOLDOWN(Clone)"));
	}

	[Fact]
	public void CameraTestScenesButtonLogsTheListAndItsTime()
	{
		Start("CameraTestScene");
		Assert.Equal("host: tapped GUI button type a", Program.Control("tap", "type a"));
		EngineHost.Frame();
		EngineHost.Frame();
		// The list line must come right before the last log entry.
		Assert.Equal(" lst - 9998", m_Log[m_Log.Count - 2]);
		Assert.Single(m_Log, line => line.StartsWith(" Time - "));
	}

	[Fact]
	public void CameraTestScene1PlaysItsClipOnceASecond()
	{
		Start("CameraTestScene1");
		// The predicate never holds, so this runs the full 3.5 seconds: four plays fit if the
		// first comes at the start.
		Frames.RunUntil(() => false, 3.5f);
		Assert.Equal(4, m_Log.FindAll(line => line == "[PB_Audio] PlayOneShotSound GamePlay_Key").Count);
	}
}
