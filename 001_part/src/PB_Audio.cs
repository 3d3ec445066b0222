using UnityEngine;

/// <summary>
/// The framework's audio player. There is no sound output here: each call logs what it would play
/// or stop. A null clip is accepted and logged as such.
/// </summary>
public static class PB_Audio
{
	public enum AudioFade
	{
		Normal,
		AF_NONE,
	}

	public static void AllMusicStop( bool immediate = false )
	{
		Debug.Log( "[PB_Audio] AllMusicStop immediate:" + immediate );
	}

	public static void PlayMusic( AudioClip clip, bool loop, AudioFade fade )
	{
		Debug.Log( "[PB_Audio] PlayMusic " + ClipName( clip ) + " loop:" + loop + " fade:" + fade );
	}

	public static void PlaySound( string name )
	{
		Debug.Log( "[PB_Audio] PlaySound " + name );
	}

	public static void PlayOneShotSound( AudioClip clip )
	{
		Debug.Log( "[PB_Audio] PlayOneShotSound " + ClipName( clip ) );
	}

	public static void PlaySoundWithDontStop( AudioClip clip )
	{
		Debug.Log( "[PB_Audio] PlaySoundWithDontStop " + ClipName( clip ) );
	}

	public static void PlaySoundLoop( AudioClip clip, float duration )
	{
		Debug.Log( "[PB_Audio] PlaySoundLoop " + ClipName( clip ) + " duration:" + duration );
	}

	static string ClipName( AudioClip clip )
	{
		return ( clip == null ) ? "(none)" : clip.name;
	}
}
