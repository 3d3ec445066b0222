/*
 * Reply for RequestBoughtMusicListAck: a music info list and a byte current page.
 */
using System.Collections.Generic;
using MNS;

[Packet(PID_G2C.RequestBoughtMusicListAck)]
public class G2C_RequestBoughtMusicListAck 
{
	public List<_GetMusicInfo> musicList;
	public byte current_page;
};
