// Stand-in of the Unity engine for this project: UnityEngine.Component and Behaviour.
using System;

namespace UnityEngine {

	public class Component : Object {

		internal GameObject m_gameObject;

		public Component()
		{
			m_gameObject = Engine.s_constructingFor;
		}

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }

		public override string name {
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public string tag {
			get { return m_gameObject.tag; }
			set { m_gameObject.tag = value; }
		}

		/// Unity 3.x: the game object's own active flag.
		public bool active {
			get { return m_gameObject.active; }
			set { m_gameObject.active = value; }
		}

		/// <summary>
		/// Unity 3.x Component also has rigidbody, light and further such shortcuts; only these
		/// five are given here.
		/// </summary>
		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Collider collider { get { return m_gameObject.collider; } }
		public Animation animation { get { return m_gameObject.animation; } }
		public Camera camera { get { return m_gameObject.camera; } }
		public AudioSource audio { get { return m_gameObject.audio; } }

		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent( Type type ) { return m_gameObject.GetComponent( type ); }
		public Component GetComponent( string type ) { return m_gameObject.GetComponent( type ); }
		public T GetComponentInChildren<T>() where T : Component { return m_gameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren( Type type ) { return m_gameObject.GetComponentInChildren( type ); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>( bool includeInactive ) where T : Component { return m_gameObject.GetComponentsInChildren<T>( includeInactive ); }
		public T[] GetComponents<T>() where T : Component { return m_gameObject.GetComponents<T>(); }

		/// <summary>
		/// Unity's Component also has BroadcastMessage and SendMessageUpwards; only SendMessage is
		/// given here.
		/// </summary>
		public void SendMessage( string methodName ) { m_gameObject.SendMessage( methodName ); }
		public void SendMessage( string methodName, object value ) { m_gameObject.SendMessage( methodName, value ); }
		public void SendMessage( string methodName, object value, SendMessageOptions options ) { m_gameObject.SendMessage( methodName, value, options ); }
		public void SendMessage( string methodName, SendMessageOptions options ) { m_gameObject.SendMessage( methodName, options ); }
	}

	public class Behaviour : Component {

		bool m_enabled = true;

		public bool enabled {
			get { return m_enabled; }
			set {
				if( m_enabled == value ) return;
				m_enabled = value;
				if( m_gameObject != null ) Engine.Refresh( m_gameObject, false );
			}
		}
	}
}
