/// <summary>
/// One track of a chart difficulty: its type (a GlobalEnum.TrackType value) and its notes in time
/// order.
/// </summary>
public class O2TrackInfo
{
	public int			nType;
	public O2NoteInfo[]	noteInfo = new O2NoteInfo[0];
}
