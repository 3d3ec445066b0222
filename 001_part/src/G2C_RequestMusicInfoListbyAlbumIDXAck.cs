/*
 * Reply for RequestMusicInfoListbyAlbumIDXAck: album index, coin value, coin recharge time and a
 * music info list.
 */
using System;
using System.Collections.Generic;
using MNS;


[Packet(PID_G2C.RequestMusicInfoListbyAlbumIDXAck)]
public class G2C_RequestMusicInfoListbyAlbumIDXAck 
{
	public int album_idx;
	public long my_coin;
	public DateTime CoinRechargeAt;
	public List<_GetMusicInfobyAlbumIDX> list;
};
