// Stand-in of the Unity engine for this project: UnityEngine.Resources (files under EngineHost.ResourcesPath; .prefab files name the root's components,
// and the children, references and inspector values that the code cannot run without).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public sealed class Resources {

		static readonly string[] TextExtensions = { ".txt", ".xml", ".bytes", ".json" };
		static readonly string[] ImageExtensions = { ".png", ".jpg" };
		static readonly string[] AudioExtensions = { ".wav", ".mp3", ".ogg" };

		static Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

		/// The asset at path (no extension, '/' separated), or null when there is none.
		public static Object Load( string path )
		{
			if( path == null ) return null;
			Object cached;
			if( s_cache.TryGetValue( path, out cached ) && cached != null ) return cached;
			Object asset = LoadFile( path );
			if( asset != null ) s_cache[path] = asset;
			return asset;
		}

		public static void UnloadUnusedAssets() {}

		internal static void ClearCache()
		{
			s_cache.Clear();
		}

		static Object LoadFile( string path )
		{
			string root = EngineHost.ResourcesPath;
			if( string.IsNullOrEmpty( root ) ) return null;
			string basePath = Path.Combine( root, path.Replace( '/', Path.DirectorySeparatorChar ) );
			string name = Path.GetFileName( path );

			string file = Existing( basePath, TextExtensions );
			if( file != null ) {
				TextAsset text = new TextAsset();
				text.name = name;
				text.m_bytes = File.ReadAllBytes( file );
				return text;
			}
			if( File.Exists( basePath + ".prefab" ) ) return LoadPrefab( basePath + ".prefab", name );
			file = Existing( basePath, ImageExtensions );
			if( file != null ) {
				Texture2D tex = new Texture2D( 4, 4 );
				tex.name = name;
				tex.LoadImage( File.ReadAllBytes( file ) );
				return tex;
			}
			file = Existing( basePath, AudioExtensions );
			if( file != null ) return AudioClip.FromWav( name, File.ReadAllBytes( file ) );
			return null;
		}

		static string Existing( string basePath, string[] extensions )
		{
			foreach( string ext in extensions ) {
				if( File.Exists( basePath + ext ) ) return basePath + ext;
			}
			return null;
		}

		/// A template GameObject (not in the scene). Each line is one of:
		///   Component ...              components of the root
		///   path: Component ...        a child (names '/'-separated, made when missing) and its components
		///   [path.]field = value       an inspector value of the component of that object that has the field
		///                              (@path: a reference to the object at that path, @ alone to the root)
		/// A null field of the template then refers to the nearest object below it named after the
		/// field (an array: to those named field[0], field[1], ...), as the prefab's references would.
		static GameObject LoadPrefab( string file, string name )
		{
			GameObject prefab = new GameObject( name, true );
			foreach( string raw in File.ReadAllLines( file ) ) {
				string line = raw.Trim();
				if( line.Length == 0 || line.StartsWith( "#" ) ) continue;
				int eq = line.IndexOf( '=' );
				if( eq > 0 ) {
					SetValue( prefab, line.Substring( 0, eq ).Trim(), line.Substring( eq + 1 ).Trim() );
					continue;
				}
				GameObject target = prefab;
				int colon = line.IndexOf( ':' );
				if( colon > 0 ) {
					target = Child( prefab, line.Substring( 0, colon ).Trim() );
					line = line.Substring( colon + 1 );
				}
				foreach( string typeName in line.Split( (char[])null, StringSplitOptions.RemoveEmptyEntries ) ) {
					Type type = FindComponentType( typeName );
					if( type == null ) {
						Debug.LogError( "Prefab '" + name + "': no component class named '" + typeName + "'." );
						continue;
					}
					target.AddComponent( type );
				}
			}
			Bind( prefab );
			return prefab;
		}

		static GameObject Child( GameObject root, string path )
		{
			GameObject go = root;
			foreach( string part in path.Split( '/' ) ) {
				Transform found = null;
				foreach( Transform t in go.transform.m_children ) {
					if( t.gameObject.name == part ) found = t;
				}
				if( found == null ) {
					found = new GameObject( part, true ).transform;
					found.SetParentLocal( go.transform );
				}
				go = found.gameObject;
			}
			return go;
		}

		static void SetValue( GameObject root, string target, string text )
		{
			int dot = target.LastIndexOf( '.' );
			GameObject go = ( dot > 0 ) ? Child( root, target.Substring( 0, dot ) ) : root;
			string field = target.Substring( dot + 1 );
			foreach( Component c in go.m_components ) {
				System.Reflection.FieldInfo f = c.GetType().GetField( field );
				if( f == null ) continue;
				if( text.StartsWith( "@" ) ) f.SetValue( c, Refer( text.Length == 1 ? root : Child( root, text.Substring( 1 ) ), f.FieldType ) );
				else f.SetValue( c, f.FieldType.IsEnum ? Enum.Parse( f.FieldType, text ) : Convert.ChangeType( text, f.FieldType, System.Globalization.CultureInfo.InvariantCulture ) );
				return;
			}
			Debug.LogError( "Prefab '" + root.name + "': no field '" + target + "'." );
		}

		static void Bind( GameObject go )
		{
			foreach( Component c in go.m_components ) {
				if( c is Transform ) continue;
				foreach( System.Reflection.FieldInfo f in Engine.SerializedFields( c.GetType() ) ) {
					if( f.FieldType.IsArray ) {
						List<Object> items = new List<Object>();
						for( GameObject item; ( item = Named( go, f.Name + "[" + items.Count + "]" ) ) != null; ) items.Add( Refer( item, f.FieldType.GetElementType() ) );
						if( items.Count == 0 ) continue;
						Array array = Array.CreateInstance( f.FieldType.GetElementType(), items.Count );
						for( int i = 0; i < items.Count; i++ ) array.SetValue( items[i], i );
						f.SetValue( c, array );
						continue;
					}
					if( f.GetValue( c ) != null ) continue;
					GameObject child = Named( go, f.Name );
					if( child != null && ( f.FieldType == typeof( GameObject ) || typeof( Component ).IsAssignableFrom( f.FieldType ) ) ) f.SetValue( c, Refer( child, f.FieldType ) );
				}
			}
			foreach( Transform t in go.transform.m_children ) Bind( t.gameObject );
		}

		/// The nearest object below go with that name.
		static GameObject Named( GameObject go, string name )
		{
			List<Transform> level = new List<Transform>( go.transform.m_children );
			while( level.Count > 0 ) {
				Transform found = level.Find( t => t.gameObject.name == name );
				if( found != null ) return found.gameObject;
				level = level.SelectMany( t => t.m_children ).ToList();
			}
			return null;
		}

		static Object Refer( GameObject go, Type type )
		{
			if( type == typeof( GameObject ) ) return go;
			return go.GetComponent( type ) ?? Engine.AddComponent( go, type );
		}

		static Type FindComponentType( string name )
		{
			foreach( System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies() ) {
				Type t = asm.GetType( name, false );
				if( t != null && typeof( Component ).IsAssignableFrom( t ) ) return t;
			}
			foreach( System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies() ) {
				Type[] types;
				try { types = asm.GetTypes(); } catch( System.Reflection.ReflectionTypeLoadException e ) { types = e.Types; }
				foreach( Type t in types ) {
					if( t != null && t.Name == name && typeof( Component ).IsAssignableFrom( t ) ) return t;
				}
			}
			return null;
		}
	}
}
