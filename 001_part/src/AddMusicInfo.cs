/// <summary>
/// What the purchase panel and its popup need to sell one song.
/// </summary>
public class AddMusicInfo
{
	public string	album_asset_idx;
	public int		music_idx;
	public string	title;
	public int		purchase_gem_cost;
	public int		purchase_sale_gem_cost;
	public byte		purchase_type;
}
