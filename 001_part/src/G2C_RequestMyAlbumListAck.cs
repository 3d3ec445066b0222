/*
 * Reply for RequestMyAlbumListAck, tagged with the Normal log type, holding an album info list.
 */
using System.Collections.Generic;
using MNS;

[Packet(PID_G2C.RequestMyAlbumListAck, PacketLogType.Normal)]
public class G2C_RequestMyAlbumListAck 
{
	public List<_GetMyAlbumInfo> albumList;
};
