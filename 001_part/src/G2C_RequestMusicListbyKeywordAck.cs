/*
 * Reply for RequestMusicListbyKeywordAck: a music info list and a byte current page, with no max
 * page.
 */
using System.Collections.Generic;
using MNS;

[Packet(PID_G2C.RequestMusicListbyKeywordAck)]
public class G2C_RequestMusicListbyKeywordAck 
{
	public List<_GetMusicInfo> musicList;
	public byte current_page;

};
