/*
 * Reply for BuyCashItemAck: item type, post-process flag, status, add_data, added cash and added
 * ticket expiry time.
 */
using System;
using MNS;

[Packet(PID_G2C.BuyCashItemAck)]
public class G2C_BuyCashItemAck 
{
    public ShopCashItemType type;
    public bool post_process;
    public int status;
    public int add_data;
    public long added_cash;
    public DateTime added_ticket_expired_at;
};
