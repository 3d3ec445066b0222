/*
 * Reply for RequestSMSAuthcodeAck carrying only an integer return code.
 */
using MNS;

[Packet(PID_G2C.RequestSMSAuthcodeAck)]
public class G2C_RequestSMSAuthcodeAck 
{
	public int return_code;
};
