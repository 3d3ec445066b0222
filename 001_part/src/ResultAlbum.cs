using UnityEngine;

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

	private string					m_strAlbumTitle = string.Empty;
	private DetailClickedDelegate	m_OnDetailClicked = null;

	/// <summary>
	/// Shows the panel; with no animation to play, the animation end is raised at once.
	/// </summary>
	public void Active(string strAlbumTitle, bool bImmediate, DetailClickedDelegate onDetailClicked)
	{
		m_strAlbumTitle = strAlbumTitle;
		m_OnDetailClicked = onDetailClicked;

		gameObject.SetActiveRecursively(true);

		if (OnResultAnimationEnd != null)
			OnResultAnimationEnd();
	}

	public void ScreenInOut(bool bScreenIn, bool bImmediate)
	{
	}

	public void UpdateResult(G2C_SetMyAlbumGameplayResultAck packet)
	{
	}

	public void SNSPost(bool bFacebook)
	{
	}

	public void OnG2C_PlayerMissionSpotAck(G2C_PlayerMissionSpot packet)
	{
	}

	public void TestMissionClear(bool isAlbum)
	{
		m_PlayResultReward.MissionClear(isAlbum);
	}
}
