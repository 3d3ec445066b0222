/*
 * Reply for RequestHiddenMusicListAck: a music info list and a byte current page.
 */
using System.Collections.Generic;
using MNS;


[Packet(PID_G2C.RequestHiddenMusicListAck)]
public class G2C_RequestHiddenMusicListAck 
{
	public List<_GetMusicInfo> musicList;
	public byte current_page;
};
