/// <summary>
/// One note of a chart track: its measure and its position inside the measure (0 to 1), so
/// nTune + fGrid is its position in measures.
/// </summary>
public class O2NoteInfo
{
	public int		nTune;
	public float	fGrid;
}
