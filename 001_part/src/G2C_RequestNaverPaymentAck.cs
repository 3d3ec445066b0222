/*
 * Reply for this payment request, tagged DontLog: a return code, int coin and gem values, and
 * ticket expiry.
 */
using System;
using MNS;

[Packet(PID_G2C.RequestNaverPaymentAck, PacketLogType.DontLog)]
public class G2C_RequestNaverPaymentAck 
{
    public int return_code;
    public int now_coin;
    public int now_gem;
    public DateTime ticket_expired_at;
};
