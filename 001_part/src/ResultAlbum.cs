using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Album panel of the result screen: lists the songs of the album play and opens a song's
/// details on the single panel. It raises OnResultAnimationEnd once its animation is over, which
/// unlocks the screen's buttons.
/// </summary>
public class ResultAlbum : UnityBehaviour
{
	public delegate void ClosedPopupDelegate(GlobalEnum.PopupType closedPopupType);
	public delegate void ResultAnimationEndDelegate();
	public delegate void DetailClickedDelegate(PlayMusicData playMusicData, int reward_gem, byte grade, long exp);

	public ClosedPopupDelegate			OnClosedPopup;
	public ResultAnimationEndDelegate	OnResultAnimationEnd;

	public PlayResultReward m_PlayResultReward;
	public FT_Text			m_Title;
	public FT_Text			m_Gem;
	public FT_Text			m_Exp;
	/// <summary>
	/// One row a song, each a button with its text.
	/// </summary>
	public UIButton[]		m_Rows;

	private string					m_strAlbumTitle = string.Empty;
	private DetailClickedDelegate	m_OnDetailClicked = null;
	private List<PlayMusicData>		m_lstPlayed;
	private P_SongAddedGemList[]	m_aReward;
	private long					m_nGem = 0;
	private long					m_nExp = 0;

	/// <summary>
	/// Shows the songs played and sends their results, one entry a song; with no animation to play,
	/// the animation end is raised at once.
	/// </summary>
	public void Active(string strAlbumTitle, bool bImmediate, DetailClickedDelegate onDetailClicked)
	{
		m_strAlbumTitle = strAlbumTitle;
		m_OnDetailClicked = onDetailClicked;

		m_lstPlayed = GlobalData.Instance.g_NowPlayData.GetPlayList().FindAll(data => data.is_played);
		m_aReward = new P_SongAddedGemList[m_lstPlayed.Count];
		foreach (UIButton row in m_Rows)
		{
			row.SetValueChangedDelegate(OnRowClicked);
		}
		ScreenInOut(true, bImmediate);
		SendResult();

		if (OnResultAnimationEnd != null)
			OnResultAnimationEnd();
	}

	void SendResult()
	{
		GlobalData gd = GlobalData.Instance;
		C2G_SetMyAlbumGameplayResult packet = new C2G_SetMyAlbumGameplayResult();
		packet.user_idx = NetworkData.Instance.UserIndex;
		packet.key_level_type = gd.GetKeyLevelType();
		packet.resultList = new List<C2G_AlbumPlayResult>();

		foreach (PlayMusicData data in m_lstPlayed)
		{
			C2G_AlbumPlayResult result = new C2G_AlbumPlayResult();
			result.album_idx = ((_GetMusicInfobyMyAlbumIDX)data.mMusicInfo).album_idx;
			result.music_idx = data.mMusicInfo.music_idx;
			result.score = data.m_nScoreBoard;
			result.total_note = (short)data.total_note;
			result.max_combo_count = (short)data.max_combo_count;
			result.excellent_count = (short)data.excellent_count;
			result.good_count = (short)data.good_count;
			result.miss_count = (short)data.miss_count;
			result.isDemo = gd.IsDemoPlay;
			result.used_active = ChipForPacket(gd.ChipActiveSelected);
			result.used_passive = ChipForPacket(gd.ChipPassiveSelected);
			result.used_pattern = ChipForPacket(gd.ChipPatternSelected);
			result.user_level = (byte)NetworkData.Instance.UserLevel;
			result.music_level = data.mMusicInfo.level;
			result.elapsed_time = data.elapsedTime;
			result.music_time = data.musicTime;
			result.raisedResume_Count = data.raisedResume_Count;
			packet.resultList.Add(result);
		}

		Network.Instance.SendPacket(packet);
	}

	static CHIP ChipForPacket(GlobalEnum.CHIP chip)
	{
		string strChipName = chip.ToString();
		GlobalData.Instance.ChipSelectedForPacket(ref strChipName);
		return (CHIP)System.Enum.Parse(typeof(CHIP), strChipName);
	}

	/// <summary>
	/// Screen-in shows the list (a row a song played, with its score and grade); screen-out hides it.
	/// </summary>
	public void ScreenInOut(bool bScreenIn, bool bImmediate)
	{
		gameObject.SetActiveRecursively(bScreenIn);
		if (bScreenIn == false)
			return;

		m_Title.SetText(m_strAlbumTitle);
		m_Gem.SetText(m_nGem.ToString());
		m_Exp.SetText(m_nExp.ToString());
		for (int i = 0; i < m_Rows.Length; ++i)
		{
			m_Rows[i].gameObject.SetActiveRecursively(i < m_lstPlayed.Count);
			if (i < m_lstPlayed.Count)
			{
				string grade = (m_aReward[i] != null) ? " " + GlobalData.Instance.GetRankTabel(m_aReward[i].grade) : string.Empty;
				m_Rows[i].GetComponent<FT_Text>().SetText(m_lstPlayed[i].mMusicInfo.title + " " + m_lstPlayed[i].score + grade);
			}
		}
	}

	void OnRowClicked(IUIObject obj)
	{
		int index = System.Array.IndexOf(m_Rows, obj);
		P_SongAddedGemList reward = m_aReward[index];
		if (reward == null)
			m_OnDetailClicked(m_lstPlayed[index], 0, m_lstPlayed[index].mMusicInfo.grade, 0);
		else
			m_OnDetailClicked(m_lstPlayed[index], reward.added_gem, reward.grade, reward.added_exp);
	}

	/// <summary>
	/// Each song's grade, gem and exp go with its row; the totals go to the player as for one song.
	/// </summary>
	public void UpdateResult(G2C_SetMyAlbumGameplayResultAck packet)
	{
		foreach (P_SongAddedGemList reward in packet.list)
		{
			int index = m_lstPlayed.FindIndex(data => data.mMusicInfo.music_idx == reward.music_idx);
			if (index >= 0)
				m_aReward[index] = reward;
		}
		m_nGem = packet.added_gem;
		m_nExp = packet.added_exp;
		if (gameObject.active)
			ScreenInOut(true, true);

		ResultSingle.ApplyRewards(packet.added_gem, packet.now_exp, packet.now_level, packet.beLevelUp, packet.levelupRewardInfo);
	}

	/// <summary>
	/// Shares the album play: the plain text, naming the album.
	/// </summary>
	public void SNSPost(bool bFacebook)
	{
		PopupSNS.Show(bFacebook, StringDataEnum.SNSText.DEFAULT, m_strAlbumTitle);
	}

	public void OnG2C_PlayerMissionSpotAck(G2C_PlayerMissionSpot packet)
	{
		m_PlayResultReward.WordCollectAnimationStart(packet.player_step, packet.forward_count, null);
	}

	public void TestMissionClear(bool isAlbum)
	{
		m_PlayResultReward.MissionClear(isAlbum);
	}
}
