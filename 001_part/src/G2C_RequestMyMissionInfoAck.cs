/*
 * Reply for RequestMyMissionInfoAck: mission reward data, the next reset time, a completion flag
 * and a mission info list.
 */
using System;
using System.Collections.Generic;
using MNS;


[Packet(PID_G2C.RequestMyMissionInfoAck)]
public class G2C_RequestMyMissionInfoAck 
{
	public Reward missionInfo;
	public DateTime nextResetTime;
	public bool is_Completed;
    public List<MyMissionInfo> myMissionInfo;

};
