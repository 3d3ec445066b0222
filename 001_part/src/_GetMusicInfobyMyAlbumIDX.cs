/// <summary>
/// A song of one of the player's own albums: the album song record plus the album it came from.
/// </summary>
public class _GetMusicInfobyMyAlbumIDX : _GetMusicInfobyAlbumIDX
{
	public int		album_idx;
}
