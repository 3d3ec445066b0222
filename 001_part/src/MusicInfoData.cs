/// <summary>
/// One song of the song card's list, with the album it was listed under.
/// </summary>
public class MusicInfoData
{
	public _GetMusicInfobyAlbumIDX	MusicInfo;
	public int						AlbumIndex;
}
