// Stand-in of the Unity engine for this project: UnityEngine.Random (seeded, so runs repeat).
namespace UnityEngine {

	public sealed class Random {

		static System.Random s_random = new System.Random( 0 );

		internal static void ResetSeed() { s_random = new System.Random( 0 ); }

		/// Ints: max excluded (min when max <= min).
		public static int Range( int min, int max )
		{
			return max <= min ? min : s_random.Next( min, max );
		}
	}
}
