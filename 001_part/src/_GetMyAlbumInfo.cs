/// <summary>
/// One of the player's own albums: its title and ten song slots, -1 for an empty slot.
/// </summary>
public class _GetMyAlbumInfo
{
	public string	title;
	public int		album_music_idx1;
	public int		album_music_idx2;
	public int		album_music_idx3;
	public int		album_music_idx4;
	public int		album_music_idx5;
	public int		album_music_idx6;
	public int		album_music_idx7;
	public int		album_music_idx8;
	public int		album_music_idx9;
	public int		album_music_idx10;
}
