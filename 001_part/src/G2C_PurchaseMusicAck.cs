/*
 * Reply for PurchaseMusicAck: current coin and gem values and a return code.
 */
using MNS;

[Packet(PID_G2C.PurchaseMusicAck)]
public class G2C_PurchaseMusicAck 
{
	public long now_coin;
	public long now_gem;
	public int return_code;
};
