using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Single-song panel of the result screen: score, grade, counts, best and top ranker, rewards and
/// the mission board. It raises OnResultAnimationEnd once its animation is over, which unlocks the
/// screen's buttons.
/// </summary>
public class ResultSingle : UnityBehaviour
{
	public delegate void ClosedPopupDelegate(GlobalEnum.PopupType closedPopupType);
	public delegate void ResultAnimationEndDelegate();

	public ClosedPopupDelegate			OnClosedPopup;
	public ResultAnimationEndDelegate	OnResultAnimationEnd;

	public PlayResultReward		m_PlayResultReward;
	public DetailResultInfoItem	m_DetailInfo;
	public FT_Text				m_Title;
	public FT_Text				m_Score;
	public PackedSprite			m_Grade;
	public FT_Text				m_BestScore;
	public FT_Text				m_TopRanker;
	public FT_Text				m_Gem;
	public FT_Text				m_Exp;
	public GameObject			m_NewRecord;

	private int m_nGem = 0;
	private int m_nExp = 0;
	private bool m_bNewRecord = false;
	private PlayMusicData m_PlayMusicData = null;

	public int Gem
	{
		set { m_nGem = value; }
	}

	public int Exp
	{
		set { m_nExp = value; }
	}

	/// <summary>
	/// Forgets the rewards, record and ranking of the song shown before.
	/// </summary>
	public void PreActive(PlayMusicData playMusicData)
	{
		m_nGem = 0;
		m_nExp = 0;
		m_bNewRecord = false;
		m_BestScore.SetText("-");
		m_TopRanker.SetText("-");
	}

	/// <summary>
	/// Shows the panel; with no animation to play, the animation end is raised at once.
	/// </summary>
	public void Active(PlayMusicData playMusicData)
	{
		m_PlayMusicData = playMusicData;
		gameObject.SetActiveRecursively(true);

		m_Title.SetText(playMusicData.mMusicInfo.title);
		m_Score.SetText(playMusicData.score.ToString());
		m_DetailInfo.UpdateInfo(playMusicData);
		ShowRewards(playMusicData.mMusicInfo.grade);

		if (OnResultAnimationEnd != null)
			OnResultAnimationEnd();
	}

	void ShowRewards(byte grade)
	{
		m_Grade.PlayAnim(GlobalData.Instance.GetRankTabel(grade));
		m_Gem.SetText(m_nGem.ToString());
		m_Exp.SetText(m_nExp.ToString());
		m_NewRecord.SetActiveRecursively(m_bNewRecord);
	}

	void ShowRanking(int bestScore, string topRanker, int topScore)
	{
		m_BestScore.SetText(bestScore.ToString());
		m_TopRanker.SetText(string.IsNullOrEmpty(topRanker) ? "-" : topRanker + " " + topScore);
	}

	public bool IsOpen()
	{
		return gameObject.active;
	}

	public void Deactive(bool bImmediate)
	{
		gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Opens the share popup: a perfect play, a new record, or the plain text.
	/// </summary>
	public void SNSPost(bool bFacebook)
	{
		StringDataEnum.SNSText type = StringDataEnum.SNSText.DEFAULT;
		if (m_PlayMusicData.total_note > 0 && m_PlayMusicData.excellent_count == m_PlayMusicData.total_note)
			type = StringDataEnum.SNSText.PERFECT;
		else if (m_bNewRecord)
			type = StringDataEnum.SNSText.NEW_RECORD;

		PopupSNS.Show(bFacebook, type, m_PlayMusicData.mMusicInfo.title);
	}

	public void OnSetGameplayResultAck(G2C_SetGameplayResultAck packet)
	{
		m_PlayMusicData.mMusicInfo.grade = packet.grade;
		m_nGem = (int)packet.reward_gem;
		m_nExp = (int)packet.reward_exp;
		m_bNewRecord = packet.is_new_record;
		ShowRewards(packet.grade);
		ShowRanking(packet.best_score, packet.top_ranker_nickname, packet.top_ranker_best_score);

		ApplyRewards(packet.reward_gem, packet.now_exp, packet.now_level, packet.beLevelUp, packet.levelupRewardInfo);
	}

	/// <summary>
	/// Gems and exp go to the player's data; each level-up reward is queued and shown one at a time.
	/// </summary>
	public static void ApplyRewards(long gem, long nowExp, byte nowLevel, bool beLevelUp, List<LevelUpReward> levelupRewardInfo)
	{
		NetworkData data = MNS.Singleton<NetworkData>.Instance;
		data.GEM += gem;
		data.User_exp = nowExp;
		data.UserLevel = nowLevel;

		if (beLevelUp && levelupRewardInfo != null)
		{
			GUI_GamePlay.Ptr.m_listLevelUpReward.AddRange(levelupRewardInfo);
			ShowNextClassUp();
		}
	}

	/// <summary>
	/// Shows the first queued reward, if any; its popup's close comes back here.
	/// </summary>
	static void ShowNextClassUp()
	{
		GUI_GamePlay.Ptr.ShowClassUpPopup(ShowNextClassUp);
	}

	public void OnRequestMusicRankingMyRankingAck(G2C_RequestMusicRankingMyRankingAck packet)
	{
		ShowRanking(packet.best_score, packet.top_ranker_nickname, packet.top_ranker_best_score);
	}

	public void OnG2C_PlayerMissionSpotAck(G2C_PlayerMissionSpot packet)
	{
		m_PlayResultReward.WordCollectAnimationStart(packet.player_step, packet.forward_count, null);
	}

	public void TestMissionClear(bool isAlbum)
	{
		m_PlayResultReward.MissionClear(isAlbum);
	}

	public void TestMissionEnd(bool isAlbum)
	{
		m_PlayResultReward.TestMissionEnd();
	}
}
