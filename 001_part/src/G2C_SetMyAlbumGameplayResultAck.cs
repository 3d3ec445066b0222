/*
 * Reply for SetMyAlbumGameplayResultAck: added gem and exp, a P_SongAddedGemList list, exp reward,
 * total and level, plus a level-up flag and rewards.
 */
using System.Collections.Generic;
using MNS;

[Packet(PID_G2C.SetMyAlbumGameplayResultAck)]
public class G2C_SetMyAlbumGameplayResultAck 
{
	public long added_gem;
	public long added_exp;
	public List<P_SongAddedGemList> list;
    public long reward_exp;
    public long now_exp;
    public byte now_level;

    public bool beLevelUp;
    public List<LevelUpReward> levelupRewardInfo;
};
