/// <summary>
/// One song of the purchase list pages (the store's songs for sale); the same record as an album song.
/// </summary>
public class L_purchase_music_list : _GetMusicInfobyAlbumIDX
{
}
