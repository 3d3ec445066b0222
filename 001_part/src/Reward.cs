/// <summary>
/// The mission reward record carried by the mission replies.
/// </summary>
public class Reward
{
}
