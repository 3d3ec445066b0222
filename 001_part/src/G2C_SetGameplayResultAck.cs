/*
 * Reply for SetGameplayResultAck. It carries album title and date, best score and grade, top
 * ranker details, gem reward and coin value, a new-record flag, purchase type and costs, and two
 * LBS response strings. It also holds the experience reward, total and level, a level-up flag and
 * a list of level-up rewards.
 */
using System;
using System.Collections.Generic;
using MNS;

[Packet(PID_G2C.SetGameplayResultAck)]
public class G2C_SetGameplayResultAck 
{
	public string album_title;
	public DateTime album_release_date;
	public int best_score;
	public string top_ranker_nickname;
	public int top_ranker_level;
	public int top_ranker_best_score;
	public string top_ranker_country;
	public byte grade;
	public long reward_gem;
	public long now_coin;
	public bool is_new_record;
	public byte purchase_type;
	public int purchase_gem_cost;
	public int purchase_origin_cost;
	public string LBS_Response_string;
	public string LBS_Response_pre_value;
    public long reward_exp;
    public long now_exp;
    public byte now_level;

    public bool beLevelUp;
    public List<LevelUpReward> levelupRewardInfo;
};
