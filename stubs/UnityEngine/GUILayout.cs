// Stand-in of the Unity engine for this project: UnityEngine.GUILayout (there is no OnGUI pass: no button is ever clicked).
namespace UnityEngine {

	public sealed class GUILayout {

		public static bool Button( string text, params GUILayoutOption[] options )
		{
			return false;
		}
	}

	public sealed class GUILayoutOption {}
}
