// Stand-in of the Unity engine for this project: UnityEngine.Material (no shader: a texture and a color).
namespace UnityEngine {

	public class Material : Object {

		public Material() { name = "Default-Diffuse"; }

		public Material( Material source )
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
		}

		public Texture mainTexture;
		public Color color = Color.white;
	}
}
