using MNS;

/// <summary>
/// Reply to the account search by e-mail: the account's id.
/// </summary>
[Packet(PID_L2C.FindAccountAck)]
public class L2C_FindAccountAck
{
	public string	user_id;
}
