using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Chart model and judge of a play: the notes per track in time order with their results, the
/// index of the first unjudged note per track (advanced in place by the judge and by the chips),
/// the chart difficulty being played and the song clock.
///
/// The chart is text: "bpm N", then one note a line as "beat lane [length]" (beats from the top of
/// the song; a length in beats makes a hold). Build lays it on the key count's tracks: a lane past
/// the key count folds onto lane % keys, the pattern chip moves the lanes, and a note that starts
/// before the last one on its track has ended is dropped, so every HOLD is followed by its HOLD_END.
/// A press judges the track's next note by its distance in time; a note that passes the line
/// unjudged is a MISS.
/// </summary>
public class NoteManager : O2Singleton<NoteManager>
{
	public const float EXCELLENT_WINDOW = 0.1f;
	public const float GOOD_WINDOW = 0.2f;
	/// <summary>
	/// A press earlier than this before the next note is not for it.
	/// </summary>
	public const float MISS_WINDOW = 0.3f;

	private struct ChartNote
	{
		public float	fBeat;
		public int		nLane;
		public float	fLength;
	}

	private PlayInfo[][]	m_NoteInfo = new PlayInfo[0][];
	private int[]			m_FinalNoteIndex = new int[0];
	private O2Mode			m_Mode = new O2Mode();
	private O2BPMCaurator	m_BPM = new O2BPMCaurator();

	private List<ChartNote>	m_Chart = new List<ChartNote>();
	private int[]			m_HoldEndIndex = new int[0];

	/// <summary>
	/// Where each judgement goes (GamePlayManager.NoteResulte).
	/// </summary>
	public NoteEventDelegate OnNoteEvent;

	public PlayInfo[][] NoteInfo
	{
		get { return m_NoteInfo; }
	}

	public int[] FinalNoteIndex
	{
		get { return m_FinalNoteIndex; }
	}

	public O2Mode Mode
	{
		get { return m_Mode; }
	}

	public O2BPMCaurator BPM
	{
		get { return m_BPM; }
	}

	public bool HasChart
	{
		get { return m_Chart.Count > 0; }
	}

	public int TotalNoteCount
	{
		get
		{
			int nCount = 0;
			foreach (PlayInfo[] track in m_NoteInfo)
			{
				nCount += track.Length;
			}
			return nCount;
		}
	}

	/// <summary>
	/// The position of the last note (the end of the last hold), in measures.
	/// </summary>
	public float LastGrid
	{
		get
		{
			float fLast = 0.0f;
			for (int n = 0; n < m_NoteInfo.Length; ++n)
			{
				if (m_NoteInfo[n].Length > 0)
				{
					fLast = Mathf.Max(fLast, Grid(n, m_NoteInfo[n].Length - 1));
				}
			}
			return fLast;
		}
	}

	/// <summary>
	/// Reads the chart text; it stays for every play until another chart is loaded.
	/// </summary>
	public void LoadChart(byte[] data)
	{
		m_Chart.Clear();
		foreach (string raw in System.Text.Encoding.UTF8.GetString(data).Split('\n'))
		{
			string[] cols = raw.Trim().Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (cols.Length < 2 || cols[0].StartsWith("#") || cols[0] == "bpm")
			{
				continue;
			}
			ChartNote note = new ChartNote();
			note.fBeat = float.Parse(cols[0], System.Globalization.CultureInfo.InvariantCulture);
			note.nLane = int.Parse(cols[1]);
			note.fLength = cols.Length > 2 ? float.Parse(cols[2], System.Globalization.CultureInfo.InvariantCulture) : 0.0f;
			m_Chart.Add(note);
		}
		m_Chart.Sort((a, b) => a.fBeat.CompareTo(b.fBeat));
	}

	/// <summary>
	/// Lays the chart on nKeyCount tracks with the pattern chip's lane changes: Mirror turns the
	/// lanes over, Random shuffles them for the song, SuperRandom picks a lane for each note, and
	/// BigPattern doubles each note onto the next lane.
	/// </summary>
	public void Build(int nKeyCount, GlobalEnum.CHIP ePattern)
	{
		List<float>[] starts = new List<float>[nKeyCount];
		List<float>[] lengths = new List<float>[nKeyCount];
		int[] shuffle = new int[nKeyCount];
		for (int n = 0; n < nKeyCount; ++n)
		{
			starts[n] = new List<float>();
			lengths[n] = new List<float>();
			shuffle[n] = n;
		}
		for (int n = nKeyCount - 1; n > 0; --n)
		{
			int k = Random.Range(0, n + 1);
			int swap = shuffle[n];
			shuffle[n] = shuffle[k];
			shuffle[k] = swap;
		}

		foreach (ChartNote note in m_Chart)
		{
			int nLane = note.nLane % nKeyCount;
			switch (ePattern)
			{
				case GlobalEnum.CHIP.Mirror:		nLane = nKeyCount - 1 - nLane; break;
				case GlobalEnum.CHIP.Random:		nLane = shuffle[nLane]; break;
				case GlobalEnum.CHIP.SuperRandom:	nLane = Random.Range(0, nKeyCount); break;
			}
			AddNote(starts[nLane], lengths[nLane], note);
			if (ePattern == GlobalEnum.CHIP.BigPattern)
			{
				int nNext = (nLane + 1) % nKeyCount;
				AddNote(starts[nNext], lengths[nNext], note);
			}
		}

		m_Mode = new O2Mode();
		m_Mode.trackInfo = new O2TrackInfo[nKeyCount];
		m_NoteInfo = new PlayInfo[nKeyCount][];
		m_FinalNoteIndex = new int[nKeyCount];
		m_HoldEndIndex = new int[nKeyCount];
		for (int n = 0; n < nKeyCount; ++n)
		{
			List<O2NoteInfo> nodes = new List<O2NoteInfo>();
			List<PlayInfo> infos = new List<PlayInfo>();
			for (int i = 0; i < starts[n].Count; ++i)
			{
				bool bHold = lengths[n][i] > 0.0f;
				AddNode(nodes, infos, n, starts[n][i], bHold ? ENOTETYPE.HOLD : ENOTETYPE.SINGLE);
				if (bHold)
				{
					AddNode(nodes, infos, n, starts[n][i] + lengths[n][i], ENOTETYPE.HOLD_END);
				}
			}
			m_Mode.trackInfo[n] = new O2TrackInfo();
			m_Mode.trackInfo[n].nType = (int)GlobalEnum.TrackType.NOTE;
			m_Mode.trackInfo[n].noteInfo = nodes.ToArray();
			m_NoteInfo[n] = infos.ToArray();
			m_HoldEndIndex[n] = -1;
		}
	}

	static void AddNote(List<float> starts, List<float> lengths, ChartNote note)
	{
		int nLast = starts.Count - 1;
		if (nLast >= 0 && note.fBeat <= starts[nLast] + lengths[nLast])
		{
			return;
		}
		starts.Add(note.fBeat);
		lengths.Add(note.fLength);
	}

	static void AddNode(List<O2NoteInfo> nodes, List<PlayInfo> infos, int nChannel, float fBeat, ENOTETYPE eType)
	{
		float fGrid = fBeat / O2BPMCaurator.BEATS_PER_MEASURE;
		O2NoteInfo node = new O2NoteInfo();
		node.nTune = (int)fGrid;
		node.fGrid = fGrid - node.nTune;
		nodes.Add(node);

		PlayInfo info = new PlayInfo();
		info.m_result = eCHECKRESULT.CHECK_NONE;
		info.m_nChannel = nChannel;
		info.m_nGridIndex = nodes.Count - 1;
		info.m_eType = eType;
		infos.Add(info);
	}

	/// <summary>
	/// The position of a note of a track, in measures.
	/// </summary>
	public float Grid(int nTrack, int nIndex)
	{
		O2NoteInfo node = m_Mode.trackInfo[nTrack].noteInfo[m_NoteInfo[nTrack][nIndex].m_nGridIndex];
		return node.nTune + node.fGrid;
	}

	/// <summary>
	/// Seconds from now to the note (negative once it has passed).
	/// </summary>
	float TimeTo(int nTrack, int nIndex)
	{
		return m_BPM.GridToTime(Grid(nTrack, nIndex)) - m_BPM.CurrentTime;
	}

	static eCHECKRESULT ResultOf(float fDistance)
	{
		fDistance = Mathf.Abs(fDistance);
		if (fDistance <= EXCELLENT_WINDOW) return eCHECKRESULT.CHECK_EXCELLENT;
		if (fDistance <= GOOD_WINDOW) return eCHECKRESULT.CHECK_GOOD;
		return eCHECKRESULT.CHECK_MISS;
	}

	/// <summary>
	/// A key put down: judges the track's next note when it is near enough.
	/// </summary>
	public void KeyDown(int nTrack)
	{
		int nIndex = m_FinalNoteIndex[nTrack];
		if (!m_BPM.Play || m_HoldEndIndex[nTrack] >= 0 || nIndex >= m_NoteInfo[nTrack].Length)
		{
			return;
		}
		float fDistance = TimeTo(nTrack, nIndex);
		if (fDistance > MISS_WINDOW)
		{
			return;
		}
		Judge(nTrack, nIndex, ResultOf(fDistance));
	}

	/// <summary>
	/// A key lifted: ends a hold in progress, judged by its distance to the hold's end.
	/// </summary>
	public void KeyUp(int nTrack)
	{
		int nEnd = m_HoldEndIndex[nTrack];
		if (!m_BPM.Play || nEnd < 0)
		{
			return;
		}
		JudgeHoldEnd(nTrack, nEnd, ResultOf(TimeTo(nTrack, nEnd)));
	}

	/// <summary>
	/// Once a frame while the clock runs: a hold held to its end is EXCELLENT, and notes that passed
	/// the line unjudged are MISS, unless a chip judges in place of the player (bAdapter).
	/// </summary>
	public void Tick(bool bAdapter)
	{
		if (!m_BPM.Play)
		{
			return;
		}
		for (int n = 0; n < m_NoteInfo.Length; ++n)
		{
			int nEnd = m_HoldEndIndex[n];
			if (nEnd >= 0 && TimeTo(n, nEnd) <= 0.0f)
			{
				JudgeHoldEnd(n, nEnd, eCHECKRESULT.CHECK_EXCELLENT);
			}

			while (m_BPM.Play && m_HoldEndIndex[n] < 0 && m_FinalNoteIndex[n] < m_NoteInfo[n].Length)
			{
				int nIndex = m_FinalNoteIndex[n];
				if (m_NoteInfo[n][nIndex].m_result != eCHECKRESULT.CHECK_NONE)
				{
					m_FinalNoteIndex[n] = nIndex + 1;
				}
				else if (!bAdapter && TimeTo(n, nIndex) < -GOOD_WINDOW)
				{
					Judge(n, nIndex, eCHECKRESULT.CHECK_MISS);
				}
				else
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// Judges a SINGLE or the start of a HOLD. A hold started well waits for its end; a missed one
	/// misses its end too.
	/// </summary>
	void Judge(int nTrack, int nIndex, eCHECKRESULT eResult)
	{
		PlayInfo note = m_NoteInfo[nTrack][nIndex];
		note.m_result = eResult;
		m_FinalNoteIndex[nTrack] = nIndex + 1;
		if (note.m_eType != ENOTETYPE.HOLD)
		{
			Report(nTrack, eResult, false, false, false);
			return;
		}
		Report(nTrack, eResult, true, true, true);
		if (eResult == eCHECKRESULT.CHECK_MISS)
		{
			JudgeHoldEnd(nTrack, nIndex + 1, eCHECKRESULT.CHECK_MISS);
		}
		else
		{
			m_HoldEndIndex[nTrack] = nIndex + 1;
		}
	}

	void JudgeHoldEnd(int nTrack, int nEnd, eCHECKRESULT eResult)
	{
		m_HoldEndIndex[nTrack] = -1;
		m_FinalNoteIndex[nTrack] = Mathf.Max(m_FinalNoteIndex[nTrack], nEnd + 1);
		m_NoteInfo[nTrack][nEnd].m_result = eResult;
		Report(nTrack, eResult, true, false, false);
	}

	void Report(int nTrack, eCHECKRESULT eResult, bool bIsLong, bool bIsFirstLong, bool bIsLongStart)
	{
		if (OnNoteEvent != null)
		{
			OnNoteEvent(nTrack, eResult, bIsLong, bIsFirstLong, bIsLongStart);
		}
	}
}
