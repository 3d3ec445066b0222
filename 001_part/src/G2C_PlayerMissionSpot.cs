using System;
using System.Collections.Generic;
using MNS;


/// <summary>
/// Reply for PlayerMissionSpot: player step, forward count, reward and completion flags, gold card
/// price and its eMissionType, mission and card reward data, reset time, gem, point, exp and a
/// return code.
/// </summary>
[Packet(PID_G2C.PlayerMissionSpot)]
public class G2C_PlayerMissionSpot 
{
	public byte player_step;
	public byte forward_count;
	public bool isReward;
	public int goldcard_price;
    public eMissionType goldcard_price_type;
	public Reward missionInfo;
	public DateTime nextResetTime;
	public bool isComplete;
    public List<MyMissionInfo> myMissionInfo;
	public List<DropInfo> cardRewardInfo;
	public long gem;
	public long point;
	public DateTime free_ticket_at;
	public long exp;
	public int return_code;

	/// <summary>
	/// Names two codes, 0 and 1, nested inside this packet class.
	/// </summary>
	public enum eReturnCode
	{
		SUCCESS = 0,
		MISSION_CLEAR_NONE = 1,
	}
};
