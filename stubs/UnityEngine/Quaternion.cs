// Stand-in of the Unity engine for this project: UnityEngine.Quaternion (Unity's Z, X, Y Euler order).
using System;

namespace UnityEngine {

	public struct Quaternion {

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion( 0f, 0f, 0f, 1f ); } }

		public static Quaternion Euler( float x, float y, float z )
		{
			float r = Mathf.Deg2Rad * 0.5f;
			Quaternion qx = new Quaternion( (float)Math.Sin( x * r ), 0f, 0f, (float)Math.Cos( x * r ) );
			Quaternion qy = new Quaternion( 0f, (float)Math.Sin( y * r ), 0f, (float)Math.Cos( y * r ) );
			Quaternion qz = new Quaternion( 0f, 0f, (float)Math.Sin( z * r ), (float)Math.Cos( z * r ) );
			return qy * qx * qz;
		}

		public static Quaternion Euler( Vector3 euler )
		{
			return Euler( euler.x, euler.y, euler.z );
		}

		public Vector3 eulerAngles {
			get {
				float m02 = 2f * ( x * z + w * y ), m22 = 1f - 2f * ( x * x + y * y );
				float m10 = 2f * ( x * y + w * z ), m11 = 1f - 2f * ( x * x + z * z );
				float m12 = 2f * ( y * z - w * x );
				float m00 = 1f - 2f * ( y * y + z * z ), m20 = 2f * ( x * z - w * y );
				float ax = (float)Math.Asin( Mathf.Clamp( -m12, -1f, 1f ) );
				float ay, az;
				if( Math.Abs( m12 ) < 0.9999f ) {
					ay = (float)Math.Atan2( m02, m22 );
					az = (float)Math.Atan2( m10, m11 );
				} else {
					ay = (float)Math.Atan2( -m20, m00 );
					az = 0f;
				}
				return new Vector3( Wrap( ax * Mathf.Rad2Deg ), Wrap( ay * Mathf.Rad2Deg ), Wrap( az * Mathf.Rad2Deg ) );
			}
			set { this = Euler( value ); }
		}

		static float Wrap( float angle )
		{
			angle %= 360f;
			if( angle < 0f ) angle += 360f;
			if( angle > 359.9999f ) angle = 0f;
			return angle;
		}

		public static Quaternion Inverse( Quaternion q )
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if( n == 0f ) return identity;
			return new Quaternion( -q.x / n, -q.y / n, -q.z / n, q.w / n );
		}

		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}

		public static Vector3 operator *( Quaternion q, Vector3 v )
		{
			// v + 2w(u x v) + 2u x (u x v), u = (x, y, z)
			Vector3 u = new Vector3( q.x, q.y, q.z );
			Vector3 t = 2f * Vector3.Cross( u, v );
			return v + q.w * t + Vector3.Cross( u, t );
		}

		public override string ToString()
		{
			return string.Format( System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w );
		}
	}
}
