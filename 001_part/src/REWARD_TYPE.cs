/// <summary>
/// Kind of a class-up reward; Does_not_Exist marks an empty reward slot.
/// </summary>
public enum REWARD_TYPE : byte
{
	Does_not_Exist = 0,
}
