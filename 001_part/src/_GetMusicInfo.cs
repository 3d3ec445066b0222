/// <summary>
/// One song of a paged music list (all, keyword, sort, filter, bought, hidden, by artist); the
/// same record as an album song.
/// </summary>
public class _GetMusicInfo : _GetMusicInfobyAlbumIDX
{
}
