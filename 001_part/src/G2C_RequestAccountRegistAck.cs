/*
 * Reply for RequestAccountRegistAck: a user ID string and a return code.
 */
using MNS;


[Packet(PID_G2C.RequestAccountRegistAck)]
public class G2C_RequestAccountRegistAck 
{
	public string user_id;
	public int return_code;
};
