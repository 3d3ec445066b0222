using MNS;

/// <summary>
/// Reply to the password reset.
/// </summary>
[Packet(PID_L2C.FindPasswordAck)]
public class L2C_FindPasswordAck
{
}
