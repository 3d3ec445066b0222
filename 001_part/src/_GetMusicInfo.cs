using System;

/// <summary>
/// One song of a paged music list (all, keyword, sort, filter, bought, hidden, by artist); the
/// same record as an album song.
/// </summary>
public class _GetMusicInfo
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
