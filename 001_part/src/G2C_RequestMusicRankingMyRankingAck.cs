/*
 * Reply for RequestMusicRankingMyRankingAck: album title and release date, own best score, the top
 * ranker's nickname, score, country and byte level, and the purchase type and costs.
 */
using System;
using MNS;

[Packet(PID_G2C.RequestMusicRankingMyRankingAck)]
public class G2C_RequestMusicRankingMyRankingAck 
{
	public string album_title;
	public DateTime album_release_date ;
	public int best_score ;
	public string top_ranker_nickname ;
	public int top_ranker_best_score ;
	public string top_ranker_country ;
	public byte top_ranker_level ;
	public byte purchase_type;
	public int purchase_gem_cost;
	public int origin_purchase_cost;
};
