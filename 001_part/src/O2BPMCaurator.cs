/// <summary>
/// Song clock of a play: the current tempo, the song position in measures (the scale of
/// O2NoteInfo.nTune + fGrid) and whether the clock runs.
/// </summary>
public class O2BPMCaurator
{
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
}
