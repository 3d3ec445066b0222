/*
 * Reply for GetRefreshedMyInfoAck, tagged with the Normal log type. It carries gem, coin and
 * expoint values, recharge, ticket, free-ticket and server times, account state, email and
 * nickname, three pre_value fields and a return code. It also carries the player's level, max
 * ladder level, experience figures and their name strings.
 */
using System;
using MNS;


[Packet(PID_G2C.GetRefreshedMyInfoAck, PacketLogType.Normal)]
public class G2C_GetRefreshedMyInfoAck 
{
	public long gem;
	public long coin;
	public long expoint;
	public DateTime rechargeAt;
	public DateTime ticket_expired_at;
	public DateTime free_ticket_at;
	public DateTime server_time;
	public byte account_state;
	public string email_address;
	public string player_nickname;
	public long pre_value_a;
	public long pre_value_b;
	public long pre_value_c;
	public int return_code;
    public byte player_level;
    public byte player_maxLadderLevel;
    public long player_exp;
    public long current_level_need_exp;
    public long next_level_exp;

    public string level_name;
    public string maxLadder_name;
};
