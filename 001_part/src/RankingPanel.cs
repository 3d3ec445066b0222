/// <summary>
/// Ranking box of the song card; OnDetailInfo asks the host to show the song's detail info.
/// </summary>
public class RankingPanel : UnityBehaviour
{
	public delegate void delegateDetailInfo( _GetMusicInfobyAlbumIDX musicInfo );

	public delegateDetailInfo OnDetailInfo = null;

	public void UpdateInfo( _GetMusicInfobyAlbumIDX musicInfo )
	{
	}
}
