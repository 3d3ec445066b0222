/// <summary>
/// Keeps the chips of a play and what they were used for, as sent with the play result.
/// </summary>
public class ChipInGameManager
{
	private static ChipInGameManager _instance;

	private int m_nTotalUsedResultAdapter = 0;
	private int m_nUsedActive = 0;
	private int m_nUsedPassive = 0;

	public static ChipInGameManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ChipInGameManager();
			}
			return _instance;
		}
	}

	public int TotalUsedResultAdapter
	{
		get { return m_nTotalUsedResultAdapter; }
	}

	public int UsedActive
	{
		get { return m_nUsedActive; }
	}

	public int UsedPassive
	{
		get { return m_nUsedPassive; }
	}
}
