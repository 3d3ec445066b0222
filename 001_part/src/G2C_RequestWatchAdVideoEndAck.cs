/*
 * Reply for RequestWatchAdVideoEndAck, tagged DontLog: a result point value and the point recharge
 * time.
 */
using System;
using MNS;

[Packet(PID_G2C.RequestWatchAdVideoEndAck, PacketLogType.DontLog)]
public class G2C_RequestWatchAdVideoEndAck 
{
	public int result_point;
	public DateTime point_recharge_at;
};
