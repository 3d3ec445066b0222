// Stand-in of the Unity engine for this project: UnityEngine.Object (destroyed objects compare equal to null).
using System;

namespace UnityEngine {

	public class Object {

		string m_name = "";
		internal bool m_destroyed;

		public virtual string name {
			get { return m_name; }
			set { m_name = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static bool operator ==( Object a, Object b )
		{
			bool aNull = (object)a == null;
			bool bNull = (object)b == null;
			if( aNull && bNull ) return true;
			if( aNull ) return b.m_destroyed;
			if( bNull ) return a.m_destroyed;
			return ReferenceEquals( a, b );
		}

		public static bool operator !=( Object a, Object b )
		{
			return !( a == b );
		}

		public static implicit operator bool( Object o )
		{
			return o != null;
		}

		public override bool Equals( object o )
		{
			return this == ( o as Object );
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		internal Object Copy()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_destroyed = false;
			return copy;
		}

		public static Object Instantiate( Object original )
		{
			return Engine.Instantiate( original, null, Quaternion.identity, false );
		}

		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
		{
			return Engine.Instantiate( original, position, rotation, true );
		}

		public static void Destroy( Object obj )
		{
			Engine.Destroy( obj );
		}

		public static void DestroyImmediate( Object obj )
		{
			Engine.DestroyImmediate( obj );
		}

		/// <summary>
		/// allowDestroyingAssets is ignored in this stub, while Unity refuses to destroy an asset
		/// unless this flag is true.
		/// </summary>
		public static void DestroyImmediate( Object obj, bool allowDestroyingAssets )
		{
			Engine.DestroyImmediate( obj );
		}

		public static void DontDestroyOnLoad( Object target )
		{
			GameObject go = target as GameObject;
			if( go == null && target is Component ) go = ( (Component)target ).gameObject;
			if( go != null ) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
		}

		public static Object FindObjectOfType( Type type )
		{
			foreach( Component c in Engine.AllComponents() ) {
				if( type.IsInstanceOfType( c ) && c.gameObject.activeInHierarchy ) return c;
			}
			return null;
		}
	}
}
