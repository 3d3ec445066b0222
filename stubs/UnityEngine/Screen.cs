// Stand-in of the Unity engine for this project: UnityEngine.Screen (a 640x960 device; width and height follow the orientation).
namespace UnityEngine {

	public sealed class Screen {

		const int ShortSide = 640;
		const int LongSide = 960;

		static ScreenOrientation s_orientation = ScreenOrientation.Portrait;

		static bool landscape {
			get { return s_orientation == ScreenOrientation.LandscapeLeft || s_orientation == ScreenOrientation.LandscapeRight; }
		}

		public static int width { get { return landscape ? LongSide : ShortSide; } }
		public static int height { get { return landscape ? ShortSide : LongSide; } }

		public static ScreenOrientation orientation {
			get { return s_orientation; }
			// AutoRotation is dropped in this stub, so the orientation never turns by itself,
			// unlike Unity.
			set { if( value != ScreenOrientation.Unknown && value != ScreenOrientation.AutoRotation ) s_orientation = value; }
		}

		internal static void ResetState()
		{
			s_orientation = ScreenOrientation.Portrait;
		}
	}

	public enum ScreenOrientation {
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4,
		AutoRotation = 5,
		Landscape = 3
	}
}
