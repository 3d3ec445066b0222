/*
 * Reply for this store's coin purchase: return code, point, gem and ticket expiry.
 */
using System;
using MNS;


[Packet(PID_G2C.BuyCoinItemPantechAppsplayAck)]
public class G2C_BuyCoinItemPantechAppsplayAck 
{

	public int return_code;
	public long point;
	public long gem;
	public DateTime ticket_expired_at;

};
