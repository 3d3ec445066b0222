// Stand-in of the Unity engine for this project: UnityEngine.Collider (no physics).
namespace UnityEngine {

	public class Collider : Component {
		public bool enabled { get; set; } = true;
	}
}
