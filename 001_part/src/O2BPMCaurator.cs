using UnityEngine;

/// <summary>
/// Song clock of a play: the current tempo, the song position in measures (the scale of
/// O2NoteInfo.nTune + fGrid, four beats a measure) and whether the clock runs. It runs on the
/// engine's frame time from Start, stops while paused, and Tick advances it once a frame.
///
/// Unit of BPM: the length of one beat in seconds (60 / beats per minute), not beats per minute.
/// Its one reader, ChipExplosion (NoteChip.cs:143), spaces its combo credits 0.083333 * BPM
/// seconds apart, a twelfth of a beat in this unit, so all the credits of its window (up to 48 a
/// measure) arrive before the window ends (NoteChip.cs:288). Read as beats per minute they would
/// come 10 s apart at 120 and the window would close first. So seconds = measures * 4 * BPM.
/// </summary>
public class O2BPMCaurator
{
	public const int BEATS_PER_MEASURE = 4;

	private float	m_fBPM = 0.0f;
	private float	m_fCurrentGrid = 0.0f;
	private bool	m_bPlay = false;

	public float BPM
	{
		get { return m_fBPM; }
	}

	public float CurrentGrid
	{
		get { return m_fCurrentGrid; }
	}

	public bool Play
	{
		get { return m_bPlay; }
	}

	/// <summary>
	/// The song position in seconds.
	/// </summary>
	public float CurrentTime
	{
		get { return GridToTime(m_fCurrentGrid); }
	}

	public float GridToTime(float fGrid)
	{
		return fGrid * BEATS_PER_MEASURE * m_fBPM;
	}

	/// <summary>
	/// Starts the clock at the top of the song, at the tempo given in beats per minute.
	/// </summary>
	public void Start(float fBeatsPerMinute)
	{
		m_fBPM = 60.0f / fBeatsPerMinute;
		m_fCurrentGrid = 0.0f;
		m_bPlay = true;
	}

	public void Pause(bool bPause)
	{
		m_bPlay = !bPause;
	}

	public void Tick()
	{
		if (m_bPlay)
		{
			m_fCurrentGrid += Time.deltaTime / (BEATS_PER_MEASURE * m_fBPM);
		}
	}
}
