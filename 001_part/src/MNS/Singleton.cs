namespace MNS
{
	/// <summary>
	/// A plain (non-component) singleton: Instance is made with new T() on first use.
	/// </summary>
	public class Singleton<T> where T : class, new()
	{
		static T s_Instance;

		public static T Instance
		{
			get
			{
				if( s_Instance == null )
				{
					s_Instance = new T();
				}
				return s_Instance;
			}
		}
	}
}
