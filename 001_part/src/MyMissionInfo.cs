/// <summary>
/// The player's progress on one mission, as carried by the mission replies.
/// </summary>
public class MyMissionInfo
{
}
