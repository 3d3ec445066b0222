/*
 * Reply for this store's coin purchase: a return code, a string-to-int map of purchase results,
 * point, gem and ticket expiry.
 */
using System;
using System.Collections.Generic;
using MNS;
[Packet(PID_G2C.BuyCoinItemGoogleplayAck)]
public class G2C_BuyCoinItemGoogleplayAck 
{
	public int return_code;
	public Dictionary<string, int> googleplayPurchaseResultList;
	public long point;
	public long gem;
	public DateTime ticket_expired_at;
};
