/// <summary>
/// What a class-up popup shows: the new class, its message and the level-up reward, if any.
/// </summary>
public class ClassUpInfo
{
	public GlobalEnum.CLASS_TYPE	classType;
	public string					msg;
	public LevelUpReward			reward;
}
