/// <summary>
/// The player's mission state as last sent by the game server, and the flags the Home screen reads
/// to show the mission refresh popup: a reply whose reset time differs from the previous one means
/// the missions were renewed in between.
/// </summary>
public class MissionData
{
	public delegate void delegateMissionDataChanged();

	public bool							needMissionUpdateAction	= false;
	public bool							needMissionResetAction	= false;
	public delegateMissionDataChanged	OnMissionDataChanged	= null;

	G2C_RequestMyMissionInfoAck			mMyMissionInfo			= null;

	public G2C_RequestMyMissionInfoAck MyMissionInfo
	{
		get { return mMyMissionInfo; }
	}

	public void UpdateWithMyMissionAck( G2C_RequestMyMissionInfoAck packet )
	{
		if( mMyMissionInfo != null && mMyMissionInfo.nextResetTime != packet.nextResetTime )
			needMissionResetAction = true;

		mMyMissionInfo = packet;
	}
}
