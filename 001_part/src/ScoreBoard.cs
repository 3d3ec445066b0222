/// <summary>
/// The score of one play as it goes to the server in the result packets; Clear starts it over.
/// </summary>
public class ScoreBoard
{
	public int		score;

	public void Clear()
	{
		score = 0;
	}
}
