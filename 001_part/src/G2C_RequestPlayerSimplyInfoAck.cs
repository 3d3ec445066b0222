/*
 * Reply for RequestPlayerSimplyInfoAck: cash, gem and coin values, coin recharge time and ticket
 * expiry.
 */
using System;
using MNS;

[Packet(PID_G2C.RequestPlayerSimplyInfoAck)]
public class G2C_RequestPlayerSimplyInfoAck 
{
	public long cash;
	public long gem;
	public long coin;
	public DateTime coin_recharge_at;
	public DateTime ticket_expired_at;

};
