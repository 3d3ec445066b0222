// Stand-in of the Unity engine for this project: the engine's inner loop (objects, messages, coroutines, invokes, scenes, wiring).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	internal static class Engine {

		const int WireDepth = 3;
		const BindingFlags AnyMember = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static List<GameObject> s_objects = new List<GameObject>();
		static List<Object> s_destroyQueue = new List<Object>();
		static List<Coroutine> s_coroutines = new List<Coroutine>();
		static List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static List<string> s_sceneOrder = new List<string>();
		static Dictionary<(Type, string, CallKind), MethodInfo> s_methodCache = new Dictionary<(Type, string, CallKind), MethodInfo>();
		static string s_pendingLoad;

		internal static bool s_deferNew;
		static List<GameObject> s_built = new List<GameObject>();
		[ThreadStatic] internal static GameObject s_constructingFor;

		internal static bool s_quitRequested;

		class InvokeEntry {
			public MonoBehaviour owner;
			public string name;
			public float time;
		}

		// ---- objects ----

		internal static void Register( GameObject go )
		{
			s_objects.Add( go );
			if( s_deferNew ) s_built.Add( go );
		}

		internal static GameObject[] AllObjects()
		{
			return s_objects.ToArray();
		}

		internal static IEnumerable<GameObject> Roots()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach( GameObject go in s_objects ) {
				if( go.transform.parent == null ) roots.Add( go );
			}
			return roots;
		}

		internal static List<Component> AllComponents()
		{
			List<Component> list = new List<Component>();
			foreach( GameObject go in s_objects ) list.AddRange( go.m_components );
			return list;
		}

		internal static Component AddComponent( GameObject go, Type type )
		{
			if( type == typeof( Transform ) ) return go.transform;
			foreach( RequireComponent req in type.GetCustomAttributes( typeof( RequireComponent ), true ) ) {
				foreach( Type t in new Type[] { req.m_Type0, req.m_Type1, req.m_Type2 } ) {
					if( t != null && go.GetComponent( t ) == null ) AddComponent( go, t );
				}
			}
			Component c = CreateComponent( go, type );
			Refresh( go, false );
			return c;
		}

		static Component CreateComponent( GameObject go, Type type )
		{
			Component c;
			GameObject previous = s_constructingFor;
			s_constructingFor = go;
			try {
				c = (Component)Activator.CreateInstance( type, true );
			} catch( TargetInvocationException e ) {
				throw e.InnerException;
			} finally {
				s_constructingFor = previous;
			}
			c.m_gameObject = go;
			go.m_components.Add( c );
			return c;
		}

		/// Brings the messages of the object's behaviours (and its subtree's) in line with its state:
		/// Awake when first active, OnEnable / OnDisable when the effective enabled state changes.
		internal static void Refresh( GameObject go, bool recursive = true )
		{
			if( go.m_destroyed ) return;
			if( !go.m_deferred && !go.transform.root.gameObject.m_isPrefab ) {
				foreach( Component c in go.m_components.ToArray() ) {
					MonoBehaviour mb = c as MonoBehaviour;
					if( mb == null || mb.m_destroyed ) continue;
					if( !mb.m_awoken && go.activeInHierarchy ) {
						mb.m_awoken = true;
						CallMessage( mb, "Awake" );
					}
					bool live = mb.m_awoken && !mb.m_destroyed && mb.enabled && go.activeInHierarchy;
					if( live && !mb.m_live ) {
						mb.m_live = true;
						CallMessage( mb, "OnEnable" );
					} else if( !live && mb.m_live ) {
						mb.m_live = false;
						CallMessage( mb, "OnDisable" );
					}
					if( !go.activeInHierarchy ) StopCoroutines( mb, null );
				}
			}
			if( recursive ) {
				foreach( Transform child in go.transform.m_children.ToArray() ) Refresh( child.gameObject, true );
			}
		}

		// ---- messages ----

		/// Messages and Invoke take no parameter; SendMessage takes 0 or 1, preferring 1 when a value is given.
		enum CallKind { NoParameter, WithValue, WithoutValue }

		/// The most-derived class that declares a fitting method by that name wins (a base's private one is hidden).
		static MethodInfo FindMethod( Type type, string name, CallKind kind )
		{
			(Type, string, CallKind) key = ( type, name, kind );
			MethodInfo found;
			if( s_methodCache.TryGetValue( key, out found ) ) return found;
			for( Type t = type; t != null && t != typeof( MonoBehaviour ) && found == null; t = t.BaseType ) {
				foreach( MethodInfo m in t.GetMethods( AnyMember ) ) {
					if( m.Name != name || m.IsGenericMethodDefinition ) continue;
					int n = m.GetParameters().Length;
					if( n > 1 || ( kind == CallKind.NoParameter && n == 1 ) ) continue;
					bool preferred = kind == CallKind.WithValue ? n == 1 : n == 0;
					if( found == null || preferred ) found = m;
				}
			}
			s_methodCache[key] = found;
			return found;
		}

		/// Calls the method by name; false when the component has none. Exceptions are logged, as Unity does.
		static bool Call( Component target, string name, object value, CallKind kind, out object result )
		{
			result = null;
			MethodInfo m = FindMethod( target.GetType(), name, kind );
			if( m == null ) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if( ps.Length == 1 ) {
				object arg = value;
				if( arg == null && ps[0].ParameterType.IsValueType ) arg = Activator.CreateInstance( ps[0].ParameterType );
				args = new object[] { arg };
			}
			try {
				result = m.Invoke( m.IsStatic ? null : target, args );
			} catch( TargetInvocationException e ) {
				Debug.LogException( e.InnerException );
			} catch( ArgumentException e ) {
				Debug.LogError( "Failed to call function " + name + " of class " + target.GetType().Name + ": " + e.Message );
			}
			return true;
		}

		internal static void CallMessage( MonoBehaviour mb, string name )
		{
			object result;
			Call( mb, name, null, CallKind.NoParameter, out result );
			IEnumerator routine = result as IEnumerator;
			if( routine != null ) StartCoroutine( mb, routine, null );
		}

		internal static void SendMessage( GameObject go, string name, object value, bool hasValue, SendMessageOptions options )
		{
			bool received = false;
			// as in Unity, messages are not sent to inactive objects
			if( go.activeInHierarchy ) foreach( Component c in go.m_components.ToArray() ) {
				if( c.m_destroyed || !( c is MonoBehaviour ) ) continue;
				object result;
				if( Call( c, name, value, hasValue ? CallKind.WithValue : CallKind.WithoutValue, out result ) ) received = true;
			}
			if( !received && options == SendMessageOptions.RequireReceiver ) {
				Debug.LogError( "SendMessage " + name + " has no receiver!" );
			}
		}

		internal static IEnumerator CallForEnumerator( MonoBehaviour mb, string name, object value = null )
		{
			object result;
			if( !Call( mb, name, value, ( value == null ) ? CallKind.NoParameter : CallKind.WithValue, out result ) ) {
				Debug.LogError( "Coroutine '" + name + "' couldn't be started!" );
			}
			return result as IEnumerator;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine( MonoBehaviour owner, IEnumerator routine, string methodName )
		{
			if( owner.m_destroyed || !owner.gameObject.activeInHierarchy ) {
				Debug.LogError( "Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!" );
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_owner = owner;
			c.m_routine = routine;
			c.m_methodName = methodName;
			s_coroutines.Add( c );
			Step( c );
			return c;
		}

		static void Step( Coroutine c )
		{
			c.m_lastStepFrame = Time.frameCount;
			c.m_wait = null;
			c.m_inner = null;
			bool moved;
			c.m_running = true;
			try {
				moved = c.m_routine.MoveNext();
			} catch( Exception e ) {
				Debug.LogException( e );
				moved = false;
			} finally {
				c.m_running = false;
			}
			if( c.m_done ) return;       // stopped from inside
			if( !moved ) { Finish( c ); return; }
			object y = c.m_routine.Current;
			c.m_wait = y;
			if( y is WaitForSeconds ) {
				c.m_waitUntil = Time.time + ( (WaitForSeconds)y ).m_seconds;
			} else if( y is Coroutine ) {
				c.m_inner = (Coroutine)y;
				if( c.m_inner.m_done ) c.m_inner = null;     // already over: go on next frame
			} else if( y is IEnumerator ) {
				Coroutine inner = StartCoroutine( c.m_owner, (IEnumerator)y, null );
				if( inner != null && !inner.m_done ) c.m_inner = inner;
			}
		}

		static void Finish( Coroutine c )
		{
			if( c.m_done ) return;
			c.m_done = true;
			s_coroutines.Remove( c );
			// a coroutine waiting for this one goes on at once
			foreach( Coroutine outer in s_coroutines.ToArray() ) {
				if( outer.m_inner == c && !outer.m_running && !outer.m_done ) {
					if( CanRun( outer ) ) Step( outer );
					else Finish( outer );
				}
			}
		}

		static bool CanRun( Coroutine c )
		{
			return !c.m_owner.m_destroyed && c.m_owner.gameObject.activeInHierarchy;
		}

		internal static void StopCoroutines( MonoBehaviour owner, string methodName )
		{
			foreach( Coroutine c in s_coroutines.ToArray() ) {
				if( c.m_owner == (object)owner && ( methodName == null || c.m_methodName == methodName ) ) {
					c.m_done = true;
					s_coroutines.Remove( c );
				}
			}
		}

		static void RunCoroutines()
		{
			foreach( Coroutine c in s_coroutines.ToArray() ) {
				if( c.m_done || c.m_running ) continue;
				if( !CanRun( c ) ) { c.m_done = true; s_coroutines.Remove( c ); continue; }
				if( c.m_lastStepFrame == Time.frameCount ) continue;
				if( c.m_inner != null ) {
					if( !c.m_inner.m_done ) continue;
				} else if( c.m_wait is WaitForSeconds ) {
					if( Time.time < c.m_waitUntil ) continue;
				} else if( c.m_wait is WWW ) {
					if( !( (WWW)c.m_wait ).isDone ) continue;
				}
				// Any other yield, null or WaitForEndOfFrame included, resumes in the next frame's
				// coroutine pass after Update; Unity resumes WaitForEndOfFrame at the end of the
				// same frame, after rendering.
				Step( c );
			}
		}

		// ---- invokes ----

		internal static void Invoke( MonoBehaviour owner, string name, float delay )
		{
			InvokeEntry e = new InvokeEntry();
			e.owner = owner;
			e.name = name;
			e.time = Time.time + delay;
			s_invokes.Add( e );
		}

		internal static void CancelInvoke( MonoBehaviour owner, string name )
		{
			s_invokes.RemoveAll( e => e.owner == (object)owner && ( name == null || e.name == name ) );
		}

		internal static bool IsInvoking( MonoBehaviour owner, string name )
		{
			return s_invokes.Exists( e => e.owner == (object)owner && ( name == null || e.name == name ) );
		}

		static void RunInvokes()
		{
			foreach( InvokeEntry e in s_invokes.ToArray() ) {
				if( !s_invokes.Contains( e ) ) continue;
				if( e.owner.m_destroyed ) { s_invokes.Remove( e ); continue; }
				if( Time.time < e.time ) continue;
				s_invokes.Remove( e );
				object result;
				if( !Call( e.owner, e.name, null, CallKind.NoParameter, out result ) ) {
					Debug.LogError( "Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called." );
				}
			}
		}

		// ---- destroy ----

		internal static void Destroy( Object obj )
		{
			if( obj == null ) return;
			if( !s_destroyQueue.Contains( obj ) ) s_destroyQueue.Add( obj );
		}

		internal static void DestroyImmediate( Object obj )
		{
			if( obj == null ) return;
			s_destroyQueue.Remove( obj );
			if( obj is GameObject ) {
				DestroyGameObject( (GameObject)obj );
			} else if( obj is Transform ) {
				Debug.LogError( "Can't destroy Transform component of '" + obj.name + "'." );
			} else if( obj is Component ) {
				Component c = (Component)obj;
				MonoBehaviour mb = c as MonoBehaviour;
				if( mb != null ) {
					if( mb.m_live ) { mb.m_live = false; CallMessage( mb, "OnDisable" ); }
					if( mb.m_awoken ) CallMessage( mb, "OnDestroy" );
					Forget( mb );
				}
				c.m_destroyed = true;
				c.gameObject.m_components.Remove( c );
			} else {
				obj.m_destroyed = true;
			}
		}

		static void DestroyGameObject( GameObject go )
		{
			if( go.m_destroyed ) return;
			// OnDisable for the whole subtree first, then OnDestroy
			List<GameObject> tree = new List<GameObject>();
			CollectTree( go.transform, tree );
			foreach( GameObject g in tree ) {
				foreach( Component c in g.m_components.ToArray() ) {
					MonoBehaviour mb = c as MonoBehaviour;
					if( mb != null && mb.m_live ) { mb.m_live = false; CallMessage( mb, "OnDisable" ); }
				}
			}
			foreach( GameObject g in tree ) {
				foreach( Component c in g.m_components.ToArray() ) {
					MonoBehaviour mb = c as MonoBehaviour;
					if( mb != null && mb.m_awoken && !mb.m_destroyed ) CallMessage( mb, "OnDestroy" );
					if( mb != null ) Forget( mb );
					c.m_destroyed = true;
				}
				g.m_destroyed = true;
				s_objects.Remove( g );
				s_destroyQueue.Remove( g );
			}
			Transform parent = go.transform.parent;
			if( parent != null ) parent.m_children.Remove( go.transform );
		}

		static void CollectTree( Transform t, List<GameObject> list )
		{
			list.Add( t.gameObject );
			foreach( Transform child in t.m_children ) CollectTree( child, list );
		}

		static void Forget( MonoBehaviour mb )
		{
			StopCoroutines( mb, null );
			CancelInvoke( mb, null );
		}

		static void RunDestroyQueue()
		{
			while( s_destroyQueue.Count > 0 ) {
				Object obj = s_destroyQueue[0];
				s_destroyQueue.RemoveAt( 0 );
				DestroyImmediate( obj );
			}
		}

		// ---- scenes, wiring, instantiate ----

		internal static void RegisterScene( string name, Action build )
		{
			if( !s_scenes.ContainsKey( name ) ) s_sceneOrder.Add( name );
			s_scenes[name] = build;
		}

		internal static void RequestLoad( string name )
		{
			s_pendingLoad = name;
		}

		internal static void LoadScene( string name )
		{
			s_pendingLoad = null;
			Action build;
			if( name == null || !s_scenes.TryGetValue( name, out build ) ) {
				Debug.LogError( "Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings." );
				return;
			}
			foreach( GameObject root in new List<GameObject>( Roots() ) ) {
				if( !root.m_dontDestroyOnLoad ) DestroyGameObject( root );
			}
			CreateWired( build );
			Application.s_loadedLevelName = name;
			Application.s_loadedLevel = s_sceneOrder.IndexOf( name );
		}

		/// Runs create with Awake deferred, wires what it made, then awakes it (unless an outer
		/// creation is still going on, which then does it).
		static List<GameObject> CreateWired( Action create )
		{
			List<GameObject> outer = s_built;
			bool outerDefer = s_deferNew;
			List<GameObject> made;
			s_built = new List<GameObject>();
			s_deferNew = true;
			try {
				try {
					create();
				} catch( Exception e ) {
					Debug.LogException( e );
				}
				foreach( GameObject go in s_built.ToArray() ) Wire( go, 0 );
			} finally {
				made = s_built;
				s_built = outer;
				s_deferNew = outerDefer;
			}
			if( outerDefer ) {
				outer.AddRange( made );
				return made;
			}
			foreach( GameObject go in made ) go.m_deferred = false;
			foreach( GameObject go in made ) {
				Transform parent = go.transform.parent;
				if( parent == null || !made.Contains( parent.gameObject ) ) Refresh( go );
			}
			return made;
		}

		static bool IsWirable( Type t )
		{
			if( t == typeof( GameObject ) ) return true;
			if( !typeof( Component ).IsAssignableFrom( t ) ) return false;
			if( t.IsAbstract || t.ContainsGenericParameters ) return false;
			return t != typeof( Component ) && t != typeof( Behaviour ) && t != typeof( MonoBehaviour );
		}

		internal static List<FieldInfo> SerializedFields( Type type )
		{
			List<FieldInfo> list = new List<FieldInfo>();
			for( Type t = type; t != null && t.Assembly != typeof( Engine ).Assembly; t = t.BaseType ) {
				foreach( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
					if( f.IsInitOnly || f.IsDefined( typeof( NonSerializedAttribute ), false ) ) continue;
					// A field counts by being public or marked SerializeField, whatever its type,
					// so Instantiate copies even a Dictionary reference, which Unity's serializer
					// does not serialize.
					if( f.IsPublic || f.IsDefined( typeof( SerializeField ), true ) ) list.Add( f );
				}
			}
			return list;
		}

		/// Each null GameObject / component field gets a blank child named after the field; a null
		/// array or list becomes empty, as Unity's serializer leaves it.
		static void Wire( GameObject go, int level )
		{
			if( go.m_wired ) return;
			go.m_wired = true;
			foreach( Component c in go.m_components.ToArray() ) {
				if( c is Transform ) continue;
				foreach( FieldInfo f in SerializedFields( c.GetType() ) ) {
					object value = f.GetValue( c );
					if( value != null ) continue;
					if( f.FieldType.IsArray ) f.SetValue( c, Array.CreateInstance( f.FieldType.GetElementType(), 0 ) );
					else if( f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof( List<> ) ) f.SetValue( c, Activator.CreateInstance( f.FieldType ) );
					if( !IsWirable( f.FieldType ) ) continue;
					// Unity leaves an unassigned reference field null; here each such field of a
					// concrete component or GameObject type gets a new blank child object named
					// after the field, with the component and its required ones added. Such
					// children are wired in turn down to WireDepth levels, so code finds objects
					// where Unity would give null.
					GameObject child = new GameObject( f.Name );
					child.transform.SetParentLocal( go.transform );
					object filled;
					if( f.FieldType == typeof( GameObject ) ) filled = child;
					else filled = AddComponent( child, f.FieldType );
					f.SetValue( c, filled );
					if( level + 1 < WireDepth ) Wire( child, level + 1 );
				}
			}
		}

		internal static Object Instantiate( Object original, Vector3? position, Quaternion rotation, bool placed )
		{
			if( original == null ) {
				throw new ArgumentException( "The thing you want to instantiate is null." );
			}
			GameObject srcObject = original as GameObject;
			if( srcObject == null && original is Component ) srcObject = ( (Component)original ).gameObject;
			if( srcObject == null ) {
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = null;
			CreateWired( () => {
				clone = CloneTree( srcObject, map );
				clone.name = srcObject.name + "(Clone)";
				if( placed ) {
					clone.transform.position = position.Value;
					clone.transform.rotation = rotation;
				} else {
					clone.transform.position = srcObject.transform.position;
					clone.transform.rotation = srcObject.transform.rotation;
				}
				foreach( KeyValuePair<Object, Object> pair in map ) {
					if( pair.Key is Component && !( pair.Key is Transform ) ) CopyFields( (Component)pair.Key, (Component)pair.Value, map );
				}
			} );
			return map[original];
		}

		static GameObject CloneTree( GameObject src, Dictionary<Object, Object> map )
		{
			GameObject dst = new GameObject( src.name );
			dst.m_active = src.m_active;
			dst.tag = src.tag;
			dst.layer = src.layer;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			foreach( Component c in src.m_components ) {
				if( c is Transform || c.m_destroyed ) continue;
				map[c] = CreateComponent( dst, c.GetType() );
			}
			foreach( Transform child in src.transform.m_children ) {
				CloneTree( child.gameObject, map ).transform.SetParentLocal( dst.transform );
			}
			return dst;
		}

		static void CopyFields( Component src, Component dst, Dictionary<Object, Object> map )
		{
			if( src is Behaviour ) ( (Behaviour)dst ).enabled = ( (Behaviour)src ).enabled;
			foreach( FieldInfo f in SerializedFields( src.GetType() ) ) {
				f.SetValue( dst, CopyValue( f.GetValue( src ), map ) );
			}
		}

		/// References into the cloned tree point to the clone; arrays and lists are new containers.
		static object CopyValue( object value, Dictionary<Object, Object> map )
		{
			Object o = value as Object;
			Object mapped;
			if( (object)o != null && map.TryGetValue( o, out mapped ) ) return mapped;
			Array array = value as Array;
			if( array != null ) {
				Array copy = (Array)array.Clone();
				for( int i = 0; i < copy.Length; i++ ) {
					Object e = copy.GetValue( i ) as Object;
					if( (object)e != null && map.TryGetValue( e, out mapped ) ) copy.SetValue( mapped, i );
				}
				return copy;
			}
			if( value is IList && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof( List<> ) ) {
				IList copy = (IList)Activator.CreateInstance( value.GetType() );
				foreach( object e in (IList)value ) {
					Object eo = e as Object;
					copy.Add( (object)eo != null && map.TryGetValue( eo, out mapped ) ? mapped : e );
				}
				return copy;
			}
			// Other values are shared, not copied: a field holding an instance of a serializable
			// class ends up as the same instance in source and clone, where Unity gives the clone
			// its own copy; the same holds for such elements in copied arrays and lists.
			return value;
		}

		// ---- frame ----

		internal static void Frame()
		{
			if( s_pendingLoad != null ) LoadScene( s_pendingLoad );

			RunStarts();
			// FixedUpdate runs exactly once per frame here, before Update; Unity calls it on a
			// fixed timestep, so zero or several times in one frame.
			ForEachLive( "FixedUpdate" );
			ForEachLive( "Update" );
			RunCoroutines();
			RunInvokes();
			ForEachLive( "LateUpdate" );
			GUILayout.BeginPass();
			// OnGUI runs once per frame in one pass here; Unity calls it several times per frame,
			// once for each GUI event such as layout and repaint.
			ForEachLive( "OnGUI" );
			GUILayout.EndPass();
			RunDestroyQueue();

			Time.Advance();
		}

		static void RunStarts()
		{
			foreach( Component c in AllComponents() ) {
				MonoBehaviour mb = c as MonoBehaviour;
				if( mb == null || mb.m_started || !mb.m_live || mb.m_destroyed ) continue;
				mb.m_started = true;
				CallMessage( mb, "Start" );
			}
		}

		static void ForEachLive( string message )
		{
			foreach( Component c in AllComponents() ) {
				MonoBehaviour mb = c as MonoBehaviour;
				if( mb == null || !mb.m_started || !mb.m_live || mb.m_destroyed ) continue;
				CallMessage( mb, message );
			}
		}

		internal static void Quit()
		{
			Application.s_quitCancelled = false;
			foreach( Component c in AllComponents() ) {
				MonoBehaviour mb = c as MonoBehaviour;
				if( mb != null && !mb.m_destroyed ) CallMessage( mb, "OnApplicationQuit" );
			}
			if( !Application.s_quitCancelled ) s_quitRequested = true;
		}

		internal static void Reset()
		{
			foreach( GameObject root in new List<GameObject>( Roots() ) ) DestroyGameObject( root );
			s_objects.Clear();
			s_destroyQueue.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_pendingLoad = null;
			s_deferNew = false;
			s_built = new List<GameObject>();
			s_quitRequested = false;
			Application.ResetState();
			PlayerPrefs.DeleteAll();
			Resources.ClearCache();
			GUILayout.Reset();
			Time.ResetTime();
		}
	}
}
