using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The song list being played (one song, or an album in order or at random), which of its songs
/// have been played, and the loaded chart, background and audio of the current song.
/// </summary>
public class NowPlayData
{
	public int		album_idx				= 0;
	public string	album_title				= string.Empty;
	public bool		is_album_play			= false;
	public bool		is_album_play_stop		= false;
	public bool		is_album_play_random	= false;
	public bool		is_play_random			= false;
	public int		mission_step			= -1;
	public int		mission_forward			= 0;

	List<PlayMusicData>				mPlayList		= new List<PlayMusicData>();
	List<int>						mPlayedIndex	= new List<int>();
	int								mCurrentIndex	= 0;

	byte[]							mNoteData		= null;
	Texture2D						mBackground		= null;
	Dictionary<string, AudioClip>	mAudioClipData	= null;

	/// <summary>
	/// Keeps the song list; an index outside it starts from the first song.
	/// </summary>
	public void SavePlayData( List<_GetMusicInfobyAlbumIDX> musicList, int playIndex, int albumIdx )
	{
		mPlayList.Clear();
		foreach( _GetMusicInfobyAlbumIDX info in musicList )
		{
			PlayMusicData data = new PlayMusicData();
			data.mMusicInfo = info;
			mPlayList.Add( data );
		}

		mCurrentIndex = ( playIndex >= 0 && playIndex < mPlayList.Count ) ? playIndex : 0;
		album_idx = albumIdx;
	}

	public void AddPlayMusic( int playIndex )
	{
		mPlayedIndex.Add( playIndex );
	}

	public void ClearPlayedMusicIndex()
	{
		mPlayedIndex.Clear();
	}

	public int LastPlayIndex()
	{
		return mCurrentIndex;
	}

	/// <summary>
	/// With bReset the song's previous results are cleared first, as for a retry.
	/// </summary>
	public PlayMusicData GetCurrentMusicData( bool bReset = false )
	{
		if( mCurrentIndex < 0 || mCurrentIndex >= mPlayList.Count )
			return null;

		PlayMusicData data = mPlayList[ mCurrentIndex ];
		if( bReset )
			data.Reset();
		return data;
	}

	/// <summary>
	/// Album order plays the following song; album random plays a song not yet played.
	/// </summary>
	public bool HasNextMusic()
	{
		if( is_album_play_random )
			return GetUnplayedIndices().Count > 0;

		return mCurrentIndex + 1 < mPlayList.Count;
	}

	/// <summary>
	/// Moves to the next song and records it as played; null when there is none.
	/// </summary>
	public PlayMusicData GetNextMusic()
	{
		if( HasNextMusic() == false )
			return null;

		if( is_album_play_random )
		{
			List<int> unplayed = GetUnplayedIndices();
			mCurrentIndex = unplayed[ Random.Range( 0, unplayed.Count ) ];
		}
		else
		{
			mCurrentIndex++;
		}

		AddPlayMusic( mCurrentIndex );
		return mPlayList[ mCurrentIndex ];
	}

	List<int> GetUnplayedIndices()
	{
		List<int> unplayed = new List<int>();
		for( int i = 0; i < mPlayList.Count; ++i )
		{
			if( mPlayedIndex.Contains( i ) == false )
				unplayed.Add( i );
		}
		return unplayed;
	}

	/// <summary>
	/// Clears every song's results for a new round of the same album, from its first song.
	/// </summary>
	public void PlayDataReset()
	{
		foreach( PlayMusicData data in mPlayList )
			data.Reset();

		// The new round starts before the first song, so the next song is the album's first.
		mCurrentIndex = -1;
		is_album_play_stop = false;
	}

	/// <summary>
	/// The loaded chart, background and audio of the current song.
	/// </summary>
	public void SetPlayResources( byte[] noteData, Texture2D background, Dictionary<string, AudioClip> audioClipData )
	{
		mNoteData = noteData;
		mBackground = background;
		mAudioClipData = audioClipData;
	}

	public byte[] GetNoteData()
	{
		return mNoteData;
	}

	public Texture2D GetBackground()
	{
		return mBackground;
	}

	public Dictionary<string, AudioClip> GetAudioClipData()
	{
		return mAudioClipData;
	}

	/// <summary>
	/// Lets go of the loaded chart, background and audio; the song list stays.
	/// </summary>
	public void PlayClear()
	{
		mNoteData = null;
		mBackground = null;
		mAudioClipData = null;
	}

	/// <summary>
	/// Forgets the last round; the host's choice to play an album (is_album_play, album_title),
	/// made before the round starts, stays.
	/// </summary>
	public void Clear()
	{
		PlayClear();
		mPlayList.Clear();
		mPlayedIndex.Clear();
		mCurrentIndex = 0;

		album_idx = 0;
		is_album_play_stop = false;
		is_album_play_random = false;
		is_play_random = false;
		mission_step = -1;
		mission_forward = 0;
	}
}
