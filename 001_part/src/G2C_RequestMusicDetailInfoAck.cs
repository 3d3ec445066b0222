using System;
using System.Collections.Generic;
using MNS;

/// <summary>
/// Reply for RequestMusicDetailInfoAck: album title and release date, best score, grade, perfect
/// flag, purchase type, gem and original costs, and a rank list.
/// </summary>
[Packet(PID_G2C.RequestMusicDetailInfoAck)]
public class G2C_RequestMusicDetailInfoAck 
{
	public string album_title;
	public DateTime album_release_date;
	public int best_score;
	public byte grade;
	public bool isPerfect;
	public byte purchase_type;
	public int purchase_gem_cost;
	public int purchase_origin_cost;
	public List<_GetRankInfo> rankList;

};
