/// <summary>
/// Byte music categories; 7 is skipped, so DELETED_MUSIC is 8, HIDDEN_MUSIC 9 and NONE_SERVICE 10.
/// </summary>
public enum eMusicType : byte
{
	NONE = 0,
	CLASSIC,
	ORIGINAL,
	POPSTAGE,
	GLOBAL_ONLY,
	KPOP,
	BOTH_POP,
	DELETED_MUSIC = 8,
	HIDDEN_MUSIC,
	NONE_SERVICE,
}
