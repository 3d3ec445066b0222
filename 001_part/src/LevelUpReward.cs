/// <summary>
/// One class-up: the class reached (the same numbers as GlobalEnum.CLASS_TYPE) and its two rewards.
/// </summary>
public class LevelUpReward
{
	public byte			now_level;
	public REWARD_TYPE	reward1_Type;
	public REWARD_TYPE	reward2_Type;
}
