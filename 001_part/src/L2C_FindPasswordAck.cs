using MNS;

/// <summary>
/// Reply to the password reset: 0 when the id and e-mail matched and the new password is set.
/// </summary>
[Packet(PID_L2C.FindPasswordAck)]
public class L2C_FindPasswordAck
{
	public int	return_code;
}
