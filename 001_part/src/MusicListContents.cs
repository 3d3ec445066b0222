/// <summary>
/// Music list screen; the parent of the song card (MusicSelect), whose ranking panel asks it for
/// the song's detail info.
/// </summary>
public class MusicListContents : UnityBehaviour
{
	public void DoMusicDetailInfoToRanker( _GetMusicInfobyAlbumIDX musicInfo )
	{
	}
}
