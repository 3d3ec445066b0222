/// <summary>
/// One of the player's missions, as carried by the mission replies: what it asks for and its
/// reward, the record of a mission reset.
/// </summary>
public class MyMissionInfo : PL_ResetMissionInfo
{
}
