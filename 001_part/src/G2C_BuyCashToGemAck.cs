/*
 * Reply for BuyCashToGemAck carrying cash and gem values plus a return code.
 */
using MNS;
[Packet(PID_G2C.BuyCashToGemAck, PacketLogType.Normal)]
public class G2C_BuyCashToGemAck 
{
	public long cash;
		public long gem;
	public int return_code;

    
};
