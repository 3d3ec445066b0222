/*
 * Reply for this store's coin purchase: transaction index and byte state, return code, coin, gem,
 * and ticket and free expiry times.
 */
using System;
using MNS;
[Packet(PID_G2C.BuyCoinItemTstoreAck)]
public class G2C_BuyCoinItemTstoreAck 
{
	public long transaction_idx;
	public byte transaction_state;
	public int return_code;
	public long coin;
	public long gem;
	public DateTime ticket_expired_at;
	public DateTime free_expired_at;
};
