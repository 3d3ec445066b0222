// Stand-in of the Unity engine for this project: UnityEngine.Transform (hierarchy and local/world placement).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {

		internal List<Transform> m_children = new List<Transform>();
		Transform m_parent;
		Vector3 m_localPosition = Vector3.zero;
		Quaternion m_localRotation = Quaternion.identity;
		Vector3 m_localScale = Vector3.one;

		/// Setting the parent keeps the world placement, as Unity does.
		public Transform parent {
			get { return m_parent; }
			set {
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				SetParentLocal( value );
				position = pos;
				rotation = rot;
				Vector3 ps = m_parent != null ? m_parent.lossyScale : Vector3.one;
				m_localScale = new Vector3( Div( scale.x, ps.x ), Div( scale.y, ps.y ), Div( scale.z, ps.z ) );
			}
		}

		/// Re-parents keeping the local values.
		internal void SetParentLocal( Transform newParent )
		{
			if( m_parent == newParent ) return;
			for( Transform t = newParent; t != null; t = t.m_parent ) {
				if( t == this ) { Debug.LogError( "Can't make a transform a child of itself." ); return; }
			}
			if( m_parent != null ) m_parent.m_children.Remove( this );
			m_parent = newParent;
			if( newParent != null ) newParent.m_children.Add( this );
			if( m_gameObject != null ) Engine.Refresh( m_gameObject );
		}

		static float Div( float a, float b )
		{
			return b == 0f ? a : a / b;
		}

		public Transform root {
			get {
				Transform t = this;
				while( t.m_parent != null ) t = t.m_parent;
				return t;
			}
		}

		public int childCount { get { return m_children.Count; } }

		/// <summary>
		/// An out-of-range index throws the List's ArgumentOutOfRangeException in this stub, not
		/// the UnityException that Unity raises.
		/// </summary>
		public Transform GetChild( int index )
		{
			return m_children[index];
		}

		/// A child by name, or by path "A/B"; inactive children included.
		public Transform Find( string name )
		{
			Transform t = this;
			foreach( string part in name.Split( '/' ) ) {
				Transform found = null;
				foreach( Transform child in t.m_children ) {
					if( child.name == part ) { found = child; break; }
				}
				if( found == null ) return null;
				t = found;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>( m_children ).GetEnumerator();
		}

		public Vector3 localPosition {
			get { return m_localPosition; }
			set { m_localPosition = value; }
		}

		public Quaternion localRotation {
			get { return m_localRotation; }
			set { m_localRotation = value; }
		}

		public Vector3 localScale {
			get { return m_localScale; }
			set { m_localScale = value; }
		}

		public Vector3 localEulerAngles {
			get { return m_localRotation.eulerAngles; }
			set { m_localRotation = Quaternion.Euler( value ); }
		}

		public Vector3 position {
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint( m_localPosition ); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint( value ); }
		}

		public Quaternion rotation {
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse( m_parent.rotation ) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler( value ); }
		}

		public Vector3 lossyScale {
			get { return m_parent == null ? m_localScale : Vector3.Scale( m_parent.lossyScale, m_localScale ); }
		}

		public Matrix4x4 localToWorldMatrix {
			get {
				Matrix4x4 local = Matrix4x4.TRS( m_localPosition, m_localRotation, m_localScale );
				return m_parent == null ? local : m_parent.localToWorldMatrix * local;
			}
		}

		public Vector3 TransformPoint( Vector3 point )
		{
			Vector3 p = m_localPosition + m_localRotation * Vector3.Scale( m_localScale, point );
			return m_parent == null ? p : m_parent.TransformPoint( p );
		}

		public Vector3 InverseTransformPoint( Vector3 point )
		{
			Vector3 p = m_parent == null ? point : m_parent.InverseTransformPoint( point );
			p = Quaternion.Inverse( m_localRotation ) * ( p - m_localPosition );
			return new Vector3( Div( p.x, m_localScale.x ), Div( p.y, m_localScale.y ), Div( p.z, m_localScale.z ) );
		}
	}
}
