/// <summary>
/// One entry of a song's ranking list.
/// </summary>
public class _GetRankInfo
{
	public string	ranker_nickname;
}
