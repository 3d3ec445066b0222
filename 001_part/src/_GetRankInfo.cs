/// <summary>
/// One entry of a song's ranking list.
/// </summary>
public class _GetRankInfo
{
	public string	ranker_nickname;
	public int		ranker_best_score;
	public byte		ranker_level;
	public string	ranker_country;
}
