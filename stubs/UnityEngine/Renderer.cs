// Stand-in of the Unity engine for this project: UnityEngine.Renderer (nothing is drawn; material is the renderer's own copy).
namespace UnityEngine {

	public class Renderer : Component {

		Material m_sharedMaterial = new Material();
		bool m_instanced;

		public bool enabled { get; set; } = true;

		public Material sharedMaterial {
			get { return m_sharedMaterial; }
			set { m_sharedMaterial = value; m_instanced = false; }
		}

		/// The renderer's own copy of its shared material, made on first use, as in Unity.
		public Material material {
			get {
				if( !m_instanced && m_sharedMaterial != null ) {
					Material copy = new Material( m_sharedMaterial );
					copy.name = m_sharedMaterial.name + " (Instance)";
					m_sharedMaterial = copy;
					m_instanced = true;
				}
				return m_sharedMaterial;
			}
			set { m_sharedMaterial = value; m_instanced = true; }
		}
	}
}
