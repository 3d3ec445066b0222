/// <summary>
/// Ranking box of the song card: the song's top ranker and the player's best, from the server's
/// ranking reply; its detail button asks the host (OnDetailInfo) to show the song's detail info.
/// </summary>
public class RankingPanel : UnityBehaviour
{
	public delegate void delegateDetailInfo( _GetMusicInfobyAlbumIDX musicInfo );

	public delegateDetailInfo OnDetailInfo = null;

	public FT_Text	m_TopRankerText;
	public FT_Text	m_MyBestText;
	public UIButton	m_DetailButton;

	_GetMusicInfobyAlbumIDX	mMusicInfo	= null;

	public void UpdateInfo( _GetMusicInfobyAlbumIDX musicInfo )
	{
		mMusicInfo = musicInfo;
		m_DetailButton.SetValueChangedDelegate( OnDetailClicked );
		m_TopRankerText.SetText( "-" );
		m_MyBestText.SetText( "-" );

		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMusicRankingMyRankingAck>( OnRankingAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestMusicRankingMyRankingAck>( OnRankingAck );
		C2G_RequestMusicRankingMyRanking packet = new C2G_RequestMusicRankingMyRanking();
		packet.music_idx = musicInfo.music_idx;
		packet.key_level_type = GlobalData.Instance.GetKeyLevelType();
		Network.Instance.SendPacket( packet );
	}

	protected override void DoOnDisable()
	{
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestMusicRankingMyRankingAck>( OnRankingAck );
	}

	void OnRankingAck( G2C_RequestMusicRankingMyRankingAck packet )
	{
		if( string.IsNullOrEmpty( packet.top_ranker_nickname ) == false )
			m_TopRankerText.SetText( packet.top_ranker_nickname + " " + PBX_Text.ConvertNumberTo3DigitComma( packet.top_ranker_best_score ) );
		m_MyBestText.SetText( ( packet.best_score > 0 ) ? PBX_Text.ConvertNumberTo3DigitComma( packet.best_score ) : "-" );
	}

	void OnDetailClicked( IUIObject obj )
	{
		if( OnDetailInfo != null && mMusicInfo != null )
			OnDetailInfo( mMusicInfo );
	}
}
