using System;

/// <summary>
/// One song of an album list as the game server sends it: ids, titles, level, prices and the
/// player's best score (0 when there is none).
/// </summary>
public class _GetMusicInfobyAlbumIDX
{
	public int		music_idx;
	public string	title;
	public string	music_artist_name;
	public int		music_artist_name_idx;
	public byte		level;
	public byte		grade;
	public string	album_asset_idx;
	public string	music_asset_idx;
	public string	music_key;
	public byte		purchase_type;
	public int		purchase_cash_cost;
	public int		play_gem_cost;
	public int		origin_purchase_cost;
	public int		ranker_best_score;
	public int		popularity;
	public bool		is_new;
	public bool		is_hot;
	public DateTime	created_at;
}
