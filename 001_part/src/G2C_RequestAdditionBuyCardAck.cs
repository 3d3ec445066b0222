using System;
using System.Collections.Generic;
using MNS;

/// <summary>
/// Reply for RequestAdditionBuyCardAck: one DropInfo reward, mission data with a completion flag
/// and reset time, a mission list, gem, point, free ticket time, exp and a return code.
/// </summary>
[Packet(PID_G2C.RequestAdditionBuyCardAck)]
public class G2C_RequestAdditionBuyCardAck 
{
	public DropInfo reward_info;
	public Reward missionInfo;
	public bool is_Compelte;
	public DateTime nextResetTime;
	public List<MyMissionInfo> myMissionInfo;
	public long gem;
	public long point;
	public DateTime free_ticket_at;
	public long exp;
	public int return_code;


};
