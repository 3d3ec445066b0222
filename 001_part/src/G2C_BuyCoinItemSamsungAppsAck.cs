/*
 * Reply for this store's coin purchase: return code, coin, gem and ticket expiry.
 */
using System;
using MNS;


[Packet(PID_G2C.BuyCoinItemSamsungAppsAck)]
public class G2C_BuyCoinItemSamsungAppsAck 
{
	public int return_code;
	public long coin;
	public long gem;
	public DateTime ticket_expired_at;
};
