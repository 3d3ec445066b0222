/// <summary>
/// One song of the purchase list pages (the store's songs for sale): the paged list's song record,
/// with its album.
/// </summary>
public class L_purchase_music_list : _GetMusicInfo
{
}
