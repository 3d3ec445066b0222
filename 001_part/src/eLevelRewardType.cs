/// <summary>
/// Reward kinds for a level; values 0–14 share names with eMissionType.
/// </summary>
public enum eLevelRewardType
{
	NONE		= 0,
	GUITAR		= 1,
	KEYBOARD	= 2,
	DRUM		= 3,
	MIKE		= 4,
	GEM			= 5,
	POINT		= 6,
	TICKET		= 7,
	EXP			= 8,
	EVENT1		= 9,
	EVENT2		= 10,
	EVENT3		= 11,
	EVENT4		= 12,
	EVENT		= 13,
	HIDDENSONG	= 14,
}
