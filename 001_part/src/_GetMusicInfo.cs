/// <summary>
/// One song of a paged music list (all, keyword, sort, filter, bought, hidden, by artist): the
/// album song record, with the album it belongs to.
/// </summary>
public class _GetMusicInfo : _GetMusicInfobyAlbumIDX
{
	public int		album_idx;
}
