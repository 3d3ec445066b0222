// Stand-in of the Unity engine for this project: UnityEngine.AudioClip and AudioSource (no sound).
namespace UnityEngine {

	public sealed class AudioClip : Object {
		public float length { get { return 0f; } }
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
