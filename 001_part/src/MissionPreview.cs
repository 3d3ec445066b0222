using UnityEngine;

/// <summary>
/// The Home screen's summary of the player's missions: whether they are cleared, else the time left
/// until they are renewed.
/// </summary>
public class MissionPreview : UnityBehaviour
{
	public FT_Text m_Text;

	public void UpdateMission()
	{
		G2C_RequestMyMissionInfoAck info = GlobalData.Mission.MyMissionInfo;
		if( info == null )
		{
			m_Text.SetText( string.Empty );
		}
		else if( info.is_Completed )
		{
			m_Text.SetText( GlobalData.GetString( StringDataEnum.UITEXT.MISSION_TIP_FINISH ) );
		}
		else
		{
			System.TimeSpan remain = info.nextResetTime - System.DateTime.Now + MNS.Singleton<NetworkData>.Instance.TimeDifference;
			m_Text.SetText( GlobalData.GetString( StringDataEnum.UITEXT.MISSION_REMAIN_TIME ) + " " + string.Format( "{0}:{1:00}", (int)remain.TotalHours, remain.Minutes ) );
		}
	}
}
