/// <summary>
/// The text notices to show on the Home screen, read from the notice file.
/// </summary>
public class NoticeData
{
	private static NoticeData _instance = null;
	public static NoticeData Instance
	{
		get
		{
			if( _instance == null )
				_instance = new NoticeData();
			return _instance;
		}
	}

	public void LoadFile()
	{
	}

	/// <summary>
	/// Gives the next notice text, or false when there is none.
	/// </summary>
	public bool GetNotice( ref string text )
	{
		return false;
	}
}
