// Stand-in of the Unity engine for this project: UnityEngine.Camera (nothing is drawn; the projection follows the screen).
using System;

namespace UnityEngine {

	public sealed class Camera : Behaviour {

		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float orthographicSize = 100f;
		public bool orthographic;
		public TransparencySortMode transparencySortMode = TransparencySortMode.Default;

		/// Unity 3.x name of orthographic.
		public bool isOrthoGraphic {
			get { return orthographic; }
			set { orthographic = value; }
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Matrix4x4 projectionMatrix {
			get {
				Matrix4x4 m = new Matrix4x4();
				if( orthographic ) {
					m.m00 = 1f / ( orthographicSize * aspect );
					m.m11 = 1f / orthographicSize;
					m.m22 = -2f / ( farClipPlane - nearClipPlane );
					m.m23 = -( farClipPlane + nearClipPlane ) / ( farClipPlane - nearClipPlane );
					m.m33 = 1f;
				} else {
					float f = 1f / (float)Math.Tan( fieldOfView * Mathf.Deg2Rad * 0.5f );
					m.m00 = f / aspect;
					m.m11 = f;
					m.m22 = -( farClipPlane + nearClipPlane ) / ( farClipPlane - nearClipPlane );
					m.m23 = -2f * farClipPlane * nearClipPlane / ( farClipPlane - nearClipPlane );
					m.m32 = -1f;
				}
				return m;
			}
		}

		/// The first enabled camera tagged "MainCamera" on an active object; failing that, the first enabled one.
		public static Camera main {
			get {
				Camera any = null;
				foreach( Component c in Engine.AllComponents() ) {
					Camera cam = c as Camera;
					if( cam == null || !cam.enabled || cam.m_destroyed || !cam.gameObject.activeInHierarchy ) continue;
					if( cam.tag == "MainCamera" ) return cam;
					if( any == null ) any = cam;
				}
				return any;
			}
		}

		/// Unity 3.x name of main.
		public static Camera mainCamera { get { return main; } }
	}

	public enum TransparencySortMode {
		Default = 0,
		Perspective = 1,
		Orthographic = 2
	}
}
