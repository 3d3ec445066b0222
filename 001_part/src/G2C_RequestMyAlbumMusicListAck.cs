/*
 * Reply for RequestMyAlbumMusicListAck, tagged Normal: an album index and a music info list.
 */
using System.Collections.Generic;
using MNS;

[Packet(PID_G2C.RequestMyAlbumMusicListAck, PacketLogType.Normal)]
public class G2C_RequestMyAlbumMusicListAck 
{
	public int myalbum_idx;
	public List<_GetMusicInfobyMyAlbumIDX> musicList;
};
