/// <summary>
/// The chips as the packets carry them. It holds every name of GlobalEnum.CHIP, in the same order,
/// since the result packet parses the selected chip's name into this enum.
/// </summary>
public enum CHIP
{
	None,
	Medicine,
	JamTime,
	GemPlus,
	OneTouch,
	Medicine_X2,
	LiteShield,
	Explosion,
	MissCare,
	FlashBack,
	RelieveJuddge,
	Explosion_X2,
	MissCare_X2,
	FlashBack_X2,
	RelieveJuddge_X2,
	LifeRecovery,
	Mirror,
	Random,
	SuperRandom,
	BigPattern,
}
