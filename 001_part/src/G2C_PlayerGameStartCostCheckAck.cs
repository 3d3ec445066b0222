/*
 * Reply for PlayerGameStartCostCheckAck: coin, gem, coin recharge time, a return code and the
 * music BPM as a short.
 */
using System;
using MNS;

[Packet(PID_G2C.PlayerGameStartCostCheckAck)]
public class G2C_PlayerGameStartCostCheckAck 
{
	public long coin;
	public long gem;
	public DateTime coinRechargedAt;
	public int return_code;
	public short music_bpm;
};
