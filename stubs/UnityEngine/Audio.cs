// Stand-in of the Unity engine for this project: UnityEngine.AudioClip and AudioSource (no sound; a clip's length is read from a WAV header).
namespace UnityEngine {

	public sealed class AudioClip : Object {
		internal float m_length;

		public float length { get { return m_length; } }

		/// A clip named name, as long as the WAV data says (byte rate and data size); 0 for other data.
		internal static AudioClip FromWav( string name, byte[] data )
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			for( int i = 12; data != null && i + 8 <= data.Length; ) {
				string chunk = System.Text.Encoding.ASCII.GetString( data, i, 4 );
				int size = System.BitConverter.ToInt32( data, i + 4 );
				int byteRate = ( data.Length >= 32 ) ? System.BitConverter.ToInt32( data, 28 ) : 0;
				if( chunk == "data" && byteRate > 0 ) clip.m_length = (float)size / byteRate;
				i += 8 + size;
			}
			return clip;
		}
	}

	public sealed class AudioSource : Behaviour {

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool m_playing;

		public bool isPlaying { get { return m_playing && loop; } }

		public void Play() { m_playing = clip != null; }
		public void Stop() { m_playing = false; }
		public void PlayOneShot( AudioClip clip ) {}
	}
}
