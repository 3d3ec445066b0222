using UnityEngine;

/// <summary>
/// Song clock of a play: the current tempo, the song position in measures (the scale of
/// O2NoteInfo.nTune + fGrid, four beats a measure) and whether the clock runs. It runs on the
/// engine's frame time from Start, stops while paused, and Tick advances it once a frame.
/// BPM is in beats per minute, so seconds = measures * 4 * 60 / BPM.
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
		return fGrid * BEATS_PER_MEASURE * 60.0f / m_fBPM;
	}

	/// <summary>
	/// Starts the clock at the top of the song, at the tempo given in beats per minute.
	/// </summary>
	public void Start(float fBeatsPerMinute)
	{
		m_fBPM = fBeatsPerMinute;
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
			m_fCurrentGrid += Time.deltaTime * m_fBPM / (BEATS_PER_MEASURE * 60.0f);
		}
	}
}
