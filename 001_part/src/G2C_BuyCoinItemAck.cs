/*
 * Reply for BuyCoinItemAck: item type, post-process flag, status, coin and gem values, and ticket
 * expiry.
 */
using System;
using MNS;


[Packet(PID_G2C.BuyCoinItemAck)]
public class G2C_BuyCoinItemAck 
{
    public ShopCashItemType type;
    public bool post_process;
    public int status;
    public long coin;
    public long gem;
    public DateTime ticket_expired_at;
};
