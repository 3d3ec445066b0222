/*
 * Reply for RequestRegistConfirmAck carrying only an integer return code.
 */
using MNS;

[Packet(PID_G2C.RequestRegistConfirmAck)]
public class G2C_RequestRegistConfirmAck 
{
	public int return_code;
};
