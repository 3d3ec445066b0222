// Stand-in of the Unity engine for this project: UnityEngine.Resources (files under EngineHost.ResourcesPath; .prefab files name the root's components).
using System;
using System.Collections.Generic;
using System.IO;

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
			if( Existing( basePath, AudioExtensions ) != null ) {
				AudioClip clip = new AudioClip();
				clip.name = name;
				return clip;
			}
			return null;
		}

		static string Existing( string basePath, string[] extensions )
		{
			foreach( string ext in extensions ) {
				if( File.Exists( basePath + ext ) ) return basePath + ext;
			}
			return null;
		}

		/// A template GameObject (not in the scene) carrying the components named one a line.
		static GameObject LoadPrefab( string file, string name )
		{
			GameObject prefab = new GameObject( name, true );
			foreach( string raw in File.ReadAllLines( file ) ) {
				string line = raw.Trim();
				if( line.Length == 0 || line.StartsWith( "#" ) ) continue;
				Type type = FindComponentType( line );
				if( type == null ) {
					Debug.LogError( "Prefab '" + name + "': no component class named '" + line + "'." );
					continue;
				}
				prefab.AddComponent( type );
			}
			return prefab;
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
