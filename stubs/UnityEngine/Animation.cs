// Stand-in of the Unity engine for this project: the legacy UnityEngine.Animation (no clips: Play ends at once).
namespace UnityEngine {

	public sealed class Animation : Behaviour {

		public bool Play()
		{
			return true;
		}

		public bool isPlaying { get { return false; } }
	}
}
