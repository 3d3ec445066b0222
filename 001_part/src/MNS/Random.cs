namespace MNS
{
	/// <summary>
	/// The library's random numbers; NextRange includes both ends.
	/// </summary>
	public class Random
	{
		static Random s_Instance;

		System.Random m_Random = new System.Random();

		public static Random Instance
		{
			get
			{
				if( s_Instance == null )
				{
					s_Instance = new Random();
				}
				return s_Instance;
			}
		}

		public int NextRange( int min, int max )
		{
			if( max < min )
			{
				return min;
			}
			return m_Random.Next( min, max + 1 );
		}
	}
}
