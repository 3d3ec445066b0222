/*
 * Reply for this store's coin purchase: return code, coin, gem and ticket expiry.
 */
using System;
using MNS;

[Packet(PID_G2C.BuyCoinItemOllehMarketAck)]
public class G2C_BuyCoinItemOllehMarketAck 
{
	public int return_code;
	public long coin;
	public long gem;
	public DateTime ticket_expired_at;

};
