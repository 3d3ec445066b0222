/*
 * Reply for BuyCashToItemAck carrying cash, a ticket expiry time and a return code.
 */
using MNS;
using System;
[Packet(PID_G2C.BuyCashToItemAck, PacketLogType.Normal)]
public class G2C_BuyCashToItemAck 
{
	public long cash;
		public DateTime ticket_expired_at;
	public int return_code;

    
};
