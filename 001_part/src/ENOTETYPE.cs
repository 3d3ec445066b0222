/// <summary>
/// Kind of a judged note: a single note, or the start or end of a hold.
/// </summary>
public enum ENOTETYPE
{
	SINGLE,
	HOLD,
	HOLD_END,
}
