using UnityEngine;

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

	public PlayResultReward m_PlayResultReward;

	private int m_nGem = 0;
	private int m_nExp = 0;

	public int Gem
	{
		set { m_nGem = value; }
	}

	public int Exp
	{
		set { m_nExp = value; }
	}

	public void PreActive(PlayMusicData playMusicData)
	{
	}

	/// <summary>
	/// Shows the panel; with no animation to play, the animation end is raised at once.
	/// </summary>
	public void Active(PlayMusicData playMusicData)
	{
		gameObject.SetActiveRecursively(true);

		if (OnResultAnimationEnd != null)
			OnResultAnimationEnd();
	}

	public bool IsOpen()
	{
		return gameObject.active;
	}

	public void Deactive(bool bImmediate)
	{
		gameObject.SetActiveRecursively(false);
	}

	public void SNSPost(bool bFacebook)
	{
	}

	public void OnSetGameplayResultAck(G2C_SetGameplayResultAck packet)
	{
	}

	public void OnRequestMusicRankingMyRankingAck(G2C_RequestMusicRankingMyRankingAck packet)
	{
	}

	public void OnG2C_PlayerMissionSpotAck(G2C_PlayerMissionSpot packet)
	{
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
