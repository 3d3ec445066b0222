using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs a play in the Play scene: takes the options, chips and song data from GUI_GamePlay, plays
/// the song, judges the notes (NoteResulte is the single entry of a judgement), pauses, and hands
/// the result over at the end of the song.
/// </summary>
public class GamePlayManager : O2Singleton<GamePlayManager>
{
	public GlobalEnum.CHIP			m_pattern = GlobalEnum.CHIP.None;
	public GlobalEnum.DIFFICULTY	m_gameDif;
	public int						m_nSpeed;
	public GlobalEnum.KEYSELECT		m_keyCount;
	public bool						m_bDemo = false;
	public ScreenOrientation		m_Orientation = ScreenOrientation.Portrait;

	private bool m_bUnlimitedResultAdapter = false;

	/// <summary>
	/// True while a chip judges the notes in place of the player.
	/// </summary>
	public bool UnlimitedResultAdapter
	{
		get { return m_bUnlimitedResultAdapter; }
		set { m_bUnlimitedResultAdapter = value; }
	}

	public void LoadAudioResources()
	{
	}

	public void UnloadResources()
	{
	}

	/// <summary>
	/// Resets the state of one play; the song data already given stays for a retry.
	/// </summary>
	public void Init()
	{
		m_bUnlimitedResultAdapter = false;
	}

	public void SetChipData(ChipInfo active, ChipInfo passive, ChipInfo pattern)
	{
	}

	public void InitGameData(byte[] noteData, Texture2D background, Dictionary<string, AudioClip> audioClips)
	{
	}

	public void InitGameData(string strChartPath, Dictionary<string, AudioClip> audioClips)
	{
	}

	public void Play(short bpm, bool bUseLifeGauge)
	{
	}

	public bool enablePause()
	{
		return false;
	}

	public void PauseButtonDown()
	{
	}

	public void NoteResulte(int keyChannel, eCHECKRESULT eResult, bool bIsLongNote, bool bIsFirstLongNote, bool bIsLongStart)
	{
	}
}
