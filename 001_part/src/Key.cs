/// <summary>
/// Game-wide enums and callback signatures: level ids by key count and difficulty, hit judgments,
/// list sort and filter options, and purchase states; KEY1 levels take 10–12, after KEY5.
/// </summary>
public enum KEY_LEVEL_TYPE
{
	KEY2_EASY = 1,
	KEY2_NORMAL = 2,
	KEY2_HARD = 3,
	KEY4_EASY = 4,
	KEY4_NORMAL = 5,
	KEY4_HARD = 6,
	KEY5_EASY = 7,
	KEY5_NORMAL = 8,
	KEY5_HARD = 9,
	KEY1_EASY = 10,
	KEY1_NORMAL = 11,
	KEY1_HARD = 12,
}

/// <summary>
/// Judgments count up from CHECK_NONE = 0 to CHECK_EXCELLENT = 3.
/// </summary>
public enum eCHECKRESULT
{
	CHECK_NONE		= 0,
	CHECK_MISS,
	CHECK_GOOD,
	CHECK_EXCELLENT,
}

public enum IS_ASC_TYPE
{
	DESCENDING = 0,
	ASCENDING = 1,
}

public enum SORT_MUSIC_LIST_TYPE
{
	DIFFICULT = 0,
	ARTIST,
	TITLE,
	INVENTORY,
}

public enum MUSIC_LIST_FILTER_TYPE
{
	NONE = 0,
	CLASSIC,
	ORIGINAL,
	POPSTAGE,
	KPOP,
	SIDSOUND,
}

public enum MUSIC_LIST_TYPE
{
	ALL = 0,
	NEW,
	HOT,
	FREE,
}

public delegate void TrackProcess(int channel);
public delegate void PerfectEffectEnd();
/// <summary>
/// The optional flags default to false, so a plain note judgment needs only the channel and the
/// result.
/// </summary>
public delegate void NoteEventDelegate(int keyChannel,
	eCHECKRESULT eResult, bool bIsLongNote = false, bool bIsFirstLongNote = false, bool _bIsLongStart = false);

public enum KEYWORD_MUSIC_LIST_TYPE
{
	BY_MUSIC_TITLE = 0,		// 노래 제목
	BY_ARTIST,				// 아티스트
	BY_ALBUM_TITLE,			// 앨범 제목
}

public enum PURCHASE_TYPE
{
	FREE = 0,
	PURCHASED_ALREADY,
	PURCHASE_GEM_CASH,
	PURCHASE_ONLY_CASH,
}
