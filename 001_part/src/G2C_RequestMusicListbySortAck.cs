/*
 * Reply for RequestMusicListbySortAck: a music info list, a byte current page and an int max page.
 */
using System.Collections.Generic;
using MNS;

[Packet(PID_G2C.RequestMusicListbySortAck)]
public class G2C_RequestMusicListbySortAck 
{
	public List<_GetMusicInfo> musicList;
	public byte current_page;
	public int max_page;
};
