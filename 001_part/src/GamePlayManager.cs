using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs a play in the Play scene: takes the options, chips and song data from GUI_GamePlay, plays
/// the song, judges the notes (NoteResulte is the single entry of a judgement), pauses, and hands
/// the result over at the end of the song.
///
/// The chart and the song's clip stay from one InitGameData to the next, so a retry plays again
/// after NowPlayData.PlayClear. Keys: one control a lane (Key0, Key1, ...) under the note renderer;
/// a press judges the lane's next note, a release ends a hold. The song ends SONG_END_DELAY seconds
/// after its last note, or at the end of its clip when that is later; with the life gauge, a life
/// run down to zero ends it at once as game over.
/// </summary>
public class GamePlayManager : O2Singleton<GamePlayManager>
{
	public const int MAX_LIFE = 100;
	public const float SONG_END_DELAY = 1.0f;
	private static readonly string AUDIO_RESOURCE_PATH = "_Audio";

	public GlobalEnum.CHIP			m_pattern = GlobalEnum.CHIP.None;
	public GlobalEnum.DIFFICULTY	m_gameDif;
	public int						m_nSpeed;
	public GlobalEnum.KEYSELECT		m_keyCount;
	public bool						m_bDemo = false;
	public ScreenOrientation		m_Orientation = ScreenOrientation.Portrait;

	public NoteManager	m_NoteManager;
	public NoteRenderer	m_NoteRenderer;
	public FT_Text		m_ScoreText;
	public FT_Text		m_ComboText;
	public FT_Text		m_JudgeText;
	public FT_Text		m_LifeText;
	public GameObject	m_PausePanel;
	public UIButton		m_ResumeButton;
	public PerfectUI	m_PerfectUI;

	/// <summary>
	/// The effect sounds, _Audio/[name]: a key put down, and a miss.
	/// </summary>
	public string[] m_AudioResourceNames = { "GamePlay_Key", "GamePlay_Miss" };

	private bool m_bUnlimitedResultAdapter = false;

	private Dictionary<string, AudioClip> m_EffectSounds = new Dictionary<string, AudioClip>();
	private AudioClip	m_Music = null;

	private bool		m_bPlaying = false;
	private bool		m_bPaused = false;
	private bool		m_bUseLifeGauge = false;
	private float		m_fStartTime = 0.0f;
	private float		m_fEndTime = 0.0f;
	private ScoreBoard	m_ScoreBoard = new ScoreBoard();
	private int			m_nCombo = 0;
	private int			m_nMaxCombo = 0;
	private int			m_nExcellent = 0;
	private int			m_nGood = 0;
	private int			m_nMiss = 0;
	private int			m_nLife = MAX_LIFE;
	private int			m_nResume = 0;

	/// <summary>
	/// True while a chip judges the notes in place of the player.
	/// </summary>
	public bool UnlimitedResultAdapter
	{
		get { return m_bUnlimitedResultAdapter; }
		set { m_bUnlimitedResultAdapter = value; }
	}

	protected override void DoAwake()
	{
		base.DoAwake();
		m_ResumeButton.transform.parent = m_PausePanel.transform;
		m_ResumeButton.SetValueChangedDelegate(OnResume);
	}

	public void LoadAudioResources()
	{
		m_EffectSounds.Clear();
		foreach (string name in m_AudioResourceNames)
		{
			m_EffectSounds[name] = Resources.Load(AUDIO_RESOURCE_PATH + "/" + name) as AudioClip;
		}
		Debug.Log("[GamePlayManager] LoadAudioResources " + string.Join(", ", m_AudioResourceNames));
	}

	/// <summary>
	/// Stops the song and lets go of the effect sounds; the chart and the song's clip stay.
	/// </summary>
	public void UnloadResources()
	{
		PB_Audio.AllMusicStop();
		m_EffectSounds.Clear();
		Debug.Log("[GamePlayManager] UnloadResources");
	}

	void PlayEffectSound(string name)
	{
		AudioClip clip;
		m_EffectSounds.TryGetValue(name, out clip);
		PB_Audio.PlayOneShotSound(clip);
	}

	/// <summary>
	/// Resets the state of one play; the song data already given stays for a retry.
	/// </summary>
	public void Init()
	{
		m_bUnlimitedResultAdapter = false;
		m_bPlaying = false;
		m_bPaused = false;

		gameObject.SetActiveRecursively(true);
		m_PausePanel.SetActiveRecursively(false);
		m_PerfectUI.gameObject.SetActiveRecursively(false);
		m_NoteManager.OnNoteEvent = NoteResulte;
		m_JudgeText.SetText(m_bDemo ? "DEMO" : "");
	}

	public void SetChipData(ChipInfo active, ChipInfo passive, ChipInfo pattern)
	{
		ChipInGameManager.Instance.SetChips(active, passive, pattern, m_NoteRenderer.ChipSockets);
		m_NoteRenderer.SetChipIcon(ChipIcon(active), ChipIcon(passive), ChipIcon(pattern));
		m_NoteRenderer.m_ActiveChip.controlIsEnabled = true;
		m_NoteRenderer.m_ActiveChip.Hide(!ChipInGameManager.Instance.HasActive);
	}

	static string ChipIcon(ChipInfo info)
	{
		return (info == null) ? GlobalEnum.CHIP.None.ToString() : info.eID.ToString();
	}

	/// <summary>
	/// Takes the song: the chart text (null keeps the last one) and its clips (the first is the song).
	/// </summary>
	public void InitGameData(byte[] noteData, Texture2D background, Dictionary<string, AudioClip> audioClips)
	{
		if (noteData != null)
		{
			m_NoteManager.LoadChart(noteData);
		}
		if (audioClips != null)
		{
			foreach (AudioClip clip in audioClips.Values)
			{
				m_Music = clip;
				break;
			}
		}
	}

	public void InitGameData(string strChartPath, Dictionary<string, AudioClip> audioClips)
	{
		InitGameData(System.IO.File.ReadAllBytes(strChartPath), null, audioClips);
	}

	/// <summary>
	/// Starts the song at the given tempo (beats per minute), with the chips as selected now, after
	/// the cost check.
	/// </summary>
	public void Play(short bpm, bool bUseLifeGauge)
	{
		GlobalData data = GlobalData.Instance;
		m_pattern = data.ChipPatternSelected;
		SetChipData(data.GetChipInfo(data.ChipActiveSelected), data.GetChipInfo(data.ChipPassiveSelected), data.GetChipInfo(data.ChipPatternSelected));

		int nKeyCount = (int)m_keyCount;
		m_NoteManager.Build(nKeyCount, m_pattern);
		UIButton[] keys = m_NoteRenderer.SetLanes(nKeyCount, m_nSpeed);
		for (int i = 0; i < keys.Length; ++i)
		{
			int nLane = i;
			keys[i].AddInputDelegate(delegate(ref POINTER_INFO ptr) { OnKeyInput(nLane, ptr.evt); });
		}

		m_ScoreBoard = new ScoreBoard();
		m_nCombo = m_nMaxCombo = m_nExcellent = m_nGood = m_nMiss = m_nResume = 0;
		m_nLife = MAX_LIFE;
		m_bUseLifeGauge = bUseLifeGauge;
		m_LifeText.gameObject.active = bUseLifeGauge;

		O2BPMCaurator clock = m_NoteManager.BPM;
		clock.Start(bpm);
		m_fEndTime = clock.GridToTime(m_NoteManager.LastGrid) + SONG_END_DELAY;
		if (m_Music != null)
		{
			m_fEndTime = Mathf.Max(m_fEndTime, m_Music.length);
		}
		m_fStartTime = Time.time;
		m_bPlaying = true;
		PB_Audio.PlayMusic(m_Music, false, PB_Audio.AudioFade.AF_NONE);
		Debug.Log("[GamePlayManager] Play bpm:" + bpm + " keys:" + nKeyCount + " notes:" + m_NoteManager.TotalNoteCount + " pattern:" + m_pattern + " demo:" + m_bDemo + " life gauge:" + bUseLifeGauge);
		UpdateTexts();
	}

	void OnKeyInput(int nLane, POINTER_INFO.INPUT_EVENT evt)
	{
		if (evt == POINTER_INFO.INPUT_EVENT.PRESS)
		{
			PlayEffectSound(m_AudioResourceNames[0]);
			m_NoteManager.KeyDown(nLane);
		}
		else if (evt == POINTER_INFO.INPUT_EVENT.RELEASE || evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			m_NoteManager.KeyUp(nLane);
		}
	}

	protected override void DoUpdate()
	{
		O2BPMCaurator clock = m_NoteManager.BPM;
		if (!m_bPlaying || !clock.Play)
		{
			return;
		}
		float fGrid = clock.CurrentGrid;
		clock.Tick();
		ChipInGameManager.Instance.Tick(m_bUnlimitedResultAdapter ? clock.CurrentGrid - fGrid : 0.0f);
		m_NoteManager.Tick(m_bUnlimitedResultAdapter);
		if (m_bPlaying && clock.CurrentTime >= m_fEndTime)
		{
			EndPlay(false);
		}
	}

	/// <summary>
	/// Pausing is allowed while the song is being played.
	/// </summary>
	public bool enablePause()
	{
		return m_bPlaying;
	}

	/// <summary>
	/// Stops the song clock and shows the pause panel; its resume button plays on.
	/// </summary>
	public void PauseButtonDown()
	{
		if (!m_bPlaying || m_bPaused)
		{
			return;
		}
		m_bPaused = true;
		m_NoteManager.BPM.Pause(true);
		m_PausePanel.SetActiveRecursively(true);
		Debug.Log("[GamePlayManager] Pause at " + m_NoteManager.BPM.CurrentTime.ToString("0.00") + " s");
	}

	void OnResume(IUIObject obj)
	{
		m_bPaused = false;
		m_PausePanel.SetActiveRecursively(false);
		m_NoteManager.BPM.Pause(false);
		++m_nResume;
		Debug.Log("[GamePlayManager] Resume at " + m_NoteManager.BPM.CurrentTime.ToString("0.00") + " s");
	}

	/// <summary>
	/// One judgement (keyChannel -1: not from a key): score, combo, counts, life and the judgement
	/// text. EXCELLENT gives 100 points, GOOD 50; a MISS breaks the combo and, with the life gauge,
	/// costs 10 of the life (an EXCELLENT gives 2 back, a GOOD 1).
	/// </summary>
	public void NoteResulte(int keyChannel, eCHECKRESULT eResult, bool bIsLongNote, bool bIsFirstLongNote, bool bIsLongStart)
	{
		switch (eResult)
		{
			case eCHECKRESULT.CHECK_EXCELLENT:
				++m_nExcellent;
				++m_nCombo;
				m_ScoreBoard.score += 100;
				m_nLife += 2;
				break;
			case eCHECKRESULT.CHECK_GOOD:
				++m_nGood;
				++m_nCombo;
				m_ScoreBoard.score += 50;
				m_nLife += 1;
				break;
			case eCHECKRESULT.CHECK_MISS:
				++m_nMiss;
				m_nCombo = 0;
				m_nLife -= 10;
				PlayEffectSound(m_AudioResourceNames[1]);
				break;
			default:
				return;
		}
		m_nMaxCombo = Mathf.Max(m_nMaxCombo, m_nCombo);
		m_nLife = Mathf.Clamp(m_nLife, 0, MAX_LIFE);
		m_JudgeText.SetText(eResult.ToString().Substring("CHECK_".Length));
		UpdateTexts();

		if (m_bUseLifeGauge && m_nLife <= 0 && m_bPlaying)
		{
			EndPlay(true);
		}
	}

	void UpdateTexts()
	{
		m_ScoreText.SetText(m_ScoreBoard.score.ToString());
		m_ComboText.SetText(m_nCombo.ToString());
		m_LifeText.SetText(m_nLife.ToString());
	}

	/// <summary>
	/// The end of the song (or game over): the current song's PlayMusicData gets the play, then the
	/// result screen is loaded, after PerfectUI when every note was EXCELLENT. Without a current song
	/// (a test scene's play) the play only stops.
	/// </summary>
	void EndPlay(bool bGameOver)
	{
		m_bPlaying = false;
		m_bPaused = false;
		m_NoteManager.BPM.Pause(true);
		ChipInGameManager.Instance.DeActive();
		PB_Audio.AllMusicStop();
		Debug.Log("[GamePlayManager] " + (bGameOver ? "Game over" : "Song end") + " score:" + m_ScoreBoard.score + " excellent:" + m_nExcellent + " good:" + m_nGood + " miss:" + m_nMiss + " max combo:" + m_nMaxCombo);

		PlayMusicData data = GlobalData.Instance.g_NowPlayData.GetCurrentMusicData();
		if (data == null)
		{
			return;
		}
		data.score = m_ScoreBoard.score;
		data.m_nScoreBoard = m_ScoreBoard;
		data.total_note = m_NoteManager.TotalNoteCount;
		data.max_combo_count = m_nMaxCombo;
		data.excellent_count = m_nExcellent;
		data.good_count = m_nGood;
		data.miss_count = m_nMiss;
		data.is_played = true;
		data.is_gameover = bGameOver;
		// Milliseconds: the play as it went (pauses included), and the song.
		data.elapsedTime = (long)((Time.time - m_fStartTime) * 1000);
		data.musicTime = (long)(m_fEndTime * 1000);
		data.raisedResume_Count = m_nResume;

		if (!bGameOver && AllExcellent())
		{
			m_PerfectUI.gameObject.active = true;
			m_PerfectUI.Play(OnPerfectEnd);
		}
		else
		{
			OnPerfectEnd();
		}
	}

	bool AllExcellent()
	{
		foreach (PlayInfo[] track in m_NoteManager.NoteInfo)
		{
			foreach (PlayInfo note in track)
			{
				if (note.m_result != eCHECKRESULT.CHECK_EXCELLENT)
				{
					return false;
				}
			}
		}
		return m_NoteManager.TotalNoteCount > 0;
	}

	void OnPerfectEnd()
	{
		GUI_GamePlay.Ptr.LoadSubScene(GUI_GamePlay.SubScene.Result);
	}
}
