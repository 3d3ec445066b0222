/*
 * Reply for BuyCashToCoinAck carrying cash and coin values plus a return code.
 */
using MNS;
[Packet(PID_G2C.BuyCashToCoinAck, PacketLogType.Normal)]
public class G2C_BuyCashToCoinAck 
{
	public long cash;
		public long coin;
	public int return_code;

    
};
