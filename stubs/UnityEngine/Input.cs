// Stand-in of the Unity engine for this project: UnityEngine.Input (no device: nothing is ever pressed).
namespace UnityEngine {

	public sealed class Input {

		public static bool GetMouseButtonDown( int button ) { return false; }
	}
}
