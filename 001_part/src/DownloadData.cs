/// <summary>
/// A file downloaded for a song; DATA_TYPE tells which kind.
/// </summary>
public class DownloadData
{
	public enum DATA_TYPE
	{
	}
}
