/// <summary>
/// The player's mission state as last sent by the game server, and the flags the Home screen reads
/// to show the mission refresh popup.
/// </summary>
public class MissionData
{
	public delegate void delegateMissionDataChanged();

	public bool							needMissionUpdateAction	= false;
	public bool							needMissionResetAction	= false;
	public delegateMissionDataChanged	OnMissionDataChanged	= null;

	G2C_RequestMyMissionInfoAck			mMyMissionInfo			= null;

	public void UpdateWithMyMissionAck( G2C_RequestMyMissionInfoAck packet )
	{
		mMyMissionInfo = packet;
	}
}
