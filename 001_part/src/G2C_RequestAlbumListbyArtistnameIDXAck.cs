/*
 * Reply for RequestAlbumListbyArtistnameIDXAck: an artist name index, a music info list and the
 * current page as a byte.
 */
using System.Collections.Generic;
using MNS;

[Packet(PID_G2C.RequestAlbumListbyArtistnameIDXAck, PacketLogType.Normal)]
public class G2C_RequestAlbumListbyArtistnameIDXAck 
{
	public int artist_name_idx;
	public List<_GetMusicInfo> musicList;
	public byte current_page;
};
