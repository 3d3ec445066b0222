// Stand-in of the Unity engine for this project: UnityEngine.Mathf.
using System;

namespace UnityEngine {

	public struct Mathf {

		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Min( float a, float b ) { return a < b ? a : b; }
		public static int Min( int a, int b ) { return a < b ? a : b; }
		public static float Max( float a, float b ) { return a > b ? a : b; }
		public static int Max( int a, int b ) { return a > b ? a : b; }
		public static float Round( float f ) { return (float)Math.Round( f ); }
		public static float Abs( float f ) { return Math.Abs( f ); }

		public static float Clamp( float value, float min, float max )
		{
			if( value < min ) return min;
			if( value > max ) return max;
			return value;
		}

		public static int Clamp( int value, int min, int max )
		{
			if( value < min ) return min;
			if( value > max ) return max;
			return value;
		}

		public static float Clamp01( float value ) { return Clamp( value, 0f, 1f ); }
	}
}
