/*
 * An empty reply type for RequestWatchAdVideoStartAck; it has no fields, so it carries nothing
 * beyond its packet ID.
 */
using MNS;

[Packet(PID_G2C.RequestWatchAdVideoStartAck, PacketLogType.DontLog)]
public class G2C_RequestWatchAdVideoStartAck 
{
	
};
