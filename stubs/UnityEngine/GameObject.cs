// Stand-in of the Unity engine for this project: UnityEngine.GameObject (Unity 3.x `active` flag).
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public sealed class GameObject : Object {

		internal List<Component> m_components = new List<Component>();
		internal bool m_active = true;
		internal bool m_isPrefab;            // template loaded by Resources: never in the scene, never updated
		internal bool m_deferred;            // built by a scene or Instantiate: Awake waits until wiring is done
		internal bool m_dontDestroyOnLoad;
		internal bool m_wired;               // its fields have been wired once
		Transform m_transform;

		/// <summary>
		/// Any string can be set as tag in this stub, unlike Unity, which throws when the tag is
		/// not defined in the Tag Manager.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this( "New Game Object" ) {}

		public GameObject( string name ) : this( name, false ) {}

		internal GameObject( string name, bool prefab )
		{
			this.name = name;
			m_isPrefab = prefab;
			m_deferred = !prefab && Engine.s_deferNew;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add( m_transform );
			if( !prefab ) Engine.Register( this );
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }

		/// The object's own flag (Unity 3.x): setting it leaves the children's flags as they are.
		public bool active {
			get { return m_active; }
			set {
				if( m_active == value ) return;
				m_active = value;
				Engine.Refresh( this );
			}
		}

		/// Own flag and all ancestors' flags set, in the scene (not a prefab template), not destroyed.
		internal bool activeInHierarchy {
			get { return activeFlags && !transform.root.gameObject.m_isPrefab; }
		}

		/// Own flag and all ancestors' flags set (prefab templates included).
		internal bool activeFlags {
			get {
				if( m_destroyed ) return false;
				for( Transform t = m_transform; t != null; t = t.parent ) {
					if( !t.gameObject.m_active ) return false;
				}
				return true;
			}
		}

		public void SetActiveRecursively( bool state )
		{
			SetFlagRecursively( m_transform, state );
			Engine.Refresh( this );
		}

		static void SetFlagRecursively( Transform t, bool state )
		{
			t.gameObject.m_active = state;
			foreach( Transform child in t.m_children.ToArray() ) SetFlagRecursively( child, state );
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent( typeof( T ) );
		}

		public Component AddComponent( Type componentType )
		{
			return Engine.AddComponent( this, componentType );
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent( typeof( T ) );
		}

		public Component GetComponent( Type type )
		{
			foreach( Component c in m_components ) {
				if( type.IsInstanceOfType( c ) && !c.m_destroyed ) return c;
			}
			return null;
		}

		public Component GetComponent( string type )
		{
			foreach( Component c in m_components ) {
				if( c.GetType().Name == type && !c.m_destroyed ) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return (T)GetComponentInChildren( typeof( T ) );
		}

		public Component GetComponentInChildren( Type type )
		{
			if( activeFlags ) {
				Component c = GetComponent( type );
				if( c != null ) return c;
			}
			foreach( Transform child in m_transform.m_children ) {
				Component c = child.gameObject.GetComponentInChildren( type );
				if( c != null ) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>( false );
		}

		public T[] GetComponentsInChildren<T>( bool includeInactive ) where T : Component
		{
			List<T> list = new List<T>();
			CollectInChildren( m_transform, includeInactive, list );
			return list.ToArray();
		}

		static void CollectInChildren<T>( Transform t, bool includeInactive, List<T> list ) where T : Component
		{
			GameObject go = t.gameObject;
			if( !includeInactive && !go.activeFlags ) return;
			foreach( Component c in go.m_components ) {
				if( c is T && !c.m_destroyed ) list.Add( (T)c );
			}
			foreach( Transform child in t.m_children ) CollectInChildren( child, includeInactive, list );
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach( Component c in m_components ) {
				if( c is T && !c.m_destroyed ) list.Add( (T)c );
			}
			return list.ToArray();
		}

		public void SendMessage( string methodName )
		{
			Engine.SendMessage( this, methodName, null, false, SendMessageOptions.RequireReceiver );
		}

		public void SendMessage( string methodName, object value )
		{
			Engine.SendMessage( this, methodName, value, true, SendMessageOptions.RequireReceiver );
		}

		public void SendMessage( string methodName, object value, SendMessageOptions options )
		{
			Engine.SendMessage( this, methodName, value, true, options );
		}

		public void SendMessage( string methodName, SendMessageOptions options )
		{
			Engine.SendMessage( this, methodName, null, false, options );
		}

		/// An active object by name, or by path "A/B/C" (each parent named in turn).
		public static GameObject Find( string name )
		{
			string[] path = name.Trim( '/' ).Split( '/' );
			foreach( GameObject go in Engine.AllObjects() ) {
				if( !go.activeInHierarchy || go.name != path[path.Length - 1] ) continue;
				Transform t = go.transform;
				bool match = true;
				for( int i = path.Length - 2; i >= 0 && match; i-- ) {
					t = t.parent;
					match = t != null && t.name == path[i];
				}
				if( match && ( !name.StartsWith( "/" ) || t.parent == null ) ) return go;
			}
			return null;
		}
	}

	public enum SendMessageOptions {
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
