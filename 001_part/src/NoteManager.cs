using UnityEngine;

/// <summary>
/// Chart model and judge of a play: the notes per track in time order with their results, the
/// index of the first unjudged note per track (advanced in place by the judge and by the chips),
/// the chart difficulty being played and the song clock.
/// </summary>
public class NoteManager : O2Singleton<NoteManager>
{
	private PlayInfo[][]	m_NoteInfo = new PlayInfo[0][];
	private int[]			m_FinalNoteIndex = new int[0];
	private O2Mode			m_Mode = new O2Mode();
	private O2BPMCaurator	m_BPM = new O2BPMCaurator();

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
}
