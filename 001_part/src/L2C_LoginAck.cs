using System;
using System.Collections.Generic;
using MNS;

/// <summary>
/// Login reply: the account, balances and timers, the player's class, the store's product lists,
/// and the game server to go on to with its connection key.
/// </summary>
[Packet(PID_L2C.LoginAck)]
public class L2C_LoginAck
{
	public int							userIndex;
	public bool							bResume;
	public string						nickname;
	public string						user_email;
	public byte							account_flag;
	public long							cash;
	public long							gem;
	public long							expoint;
	public long							coin;
	public long							max_coin;
	public int							recharge_time;
	public DateTime						ticket_expired_at;
	public DateTime						coin_recharge_at;
	public DateTime						free_ticket_at;
	public DateTime						server_time;
	public string						hostIp;
	public int							port;
	public long							connectionKey;
	public byte							player_level;
	public bool							beLadderLevelUp;
	public long							player_exp;
	public long							next_level_exp;
	public long							current_level_need_exp;
	public string						level_name;
	public byte							player_maxLadderLevel;
	public string						maxLadder_name;
	public List<LevelUpReward>			levelUpRewardInfo;
	public List<ShopCashItem>			shop_cash_items;
	public List<ShopGameMoneyItem>		shop_game_moeny_item;
	public List<int>					album_cost;
}
