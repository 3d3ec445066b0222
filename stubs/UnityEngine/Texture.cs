// Stand-in of the Unity engine for this project: UnityEngine.Texture and Texture2D (no pixels: the size is read from PNG / JPEG headers).
namespace UnityEngine {

	public class Texture : Object {

		internal int m_width;
		internal int m_height;

		public int width { get { return m_width; } }
		public int height { get { return m_height; } }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
	}

	public sealed class Texture2D : Texture {

		public Texture2D( int width, int height ) : this( width, height, TextureFormat.ARGB32, true ) {}

		public Texture2D( int width, int height, TextureFormat format, bool mipmap )
		{
			m_width = width;
			m_height = height;
		}

		/// PNG or JPEG bytes: takes the image's size and returns true; anything else returns false.
		public bool LoadImage( byte[] data )
		{
			int w, h;
			if( !ImageHeader.TryRead( data, out w, out h ) ) return false;
			m_width = w;
			m_height = h;
			return true;
		}

		public void Apply() {}
		public void Apply( bool updateMipmaps ) {}
		public void Apply( bool updateMipmaps, bool makeNoLongerReadable ) {}
	}

	public enum FilterMode {
		Point = 0,
		Bilinear = 1,
		Trilinear = 2
	}

	public enum TextureWrapMode {
		Repeat = 0,
		Clamp = 1
	}

	public enum TextureFormat {
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
		RGB565 = 7,
		DXT1 = 10,
		DXT5 = 12,
		PVRTC_RGB2 = 30,
		PVRTC_RGBA2 = 31,
		PVRTC_RGB4 = 32,
		PVRTC_RGBA4 = 33,
		ETC_RGB4 = 34
	}

	static class ImageHeader {

		public static bool TryRead( byte[] d, out int width, out int height )
		{
			width = height = 0;
			if( d == null ) return false;
			// PNG: signature, then the IHDR chunk with big-endian width and height
			if( d.Length >= 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47 && d[4] == 0x0D && d[5] == 0x0A && d[6] == 0x1A && d[7] == 0x0A ) {
				width = ( d[16] << 24 ) | ( d[17] << 16 ) | ( d[18] << 8 ) | d[19];
				height = ( d[20] << 24 ) | ( d[21] << 16 ) | ( d[22] << 8 ) | d[23];
				return width > 0 && height > 0;
			}
			// JPEG: SOI, then segments up to a start-of-frame marker
			if( d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8 ) {
				int i = 2;
				while( i + 9 < d.Length ) {
					if( d[i] != 0xFF ) return false;
					byte marker = d[i + 1];
					if( marker == 0xFF ) { i++; continue; }
					int length = ( d[i + 2] << 8 ) | d[i + 3];
					bool sof = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
					if( sof ) {
						height = ( d[i + 5] << 8 ) | d[i + 6];
						width = ( d[i + 7] << 8 ) | d[i + 8];
						return width > 0 && height > 0;
					}
					if( marker == 0xD9 || marker == 0xDA ) return false;
					i += 2 + length;
				}
			}
			return false;
		}
	}
}
