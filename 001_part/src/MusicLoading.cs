/*
 * Waits in order on a song's chart, audio and album jacket while showing their combined progress,
 * then hands them to the play data and switches to GamePlay. Active stores the song, its album
 * index and the cancel handler, and restarts the Load coroutine. Cancel comes from the cancel
 * button or from a failed chart or audio download; it stops the coroutine, hides the screen and
 * calls the handler. A failed jacket download only leaves the background null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The song loading screen: it downloads the chosen song's chart and audio (and its album jacket as
/// the background) into GlobalData's NowPlayData, showing the progress, then starts GamePlay; a
/// cancel or a failed download calls the cancel handler.
/// </summary>
public class MusicLoading : UnityBehaviour
{
	public FT_Text		m_TitleText;
	public FT_Text		m_ProgressText;
	public UIButton		m_CancelButton;

	GUI_Main.delegateMusicLoadingCanceled	mCancelHandler	= null;
	_GetMusicInfobyAlbumIDX					mMusicInfo		= null;
	int										mAlbumIndex		= 0;

	public void Active( GUI_Main.delegateMusicLoadingCanceled cancelHandler, _GetMusicInfobyAlbumIDX musicInfo, int albumIndex )
	{
		mCancelHandler = cancelHandler;
		mMusicInfo = musicInfo;
		mAlbumIndex = albumIndex;

		gameObject.SetActiveRecursively( true );
		m_TitleText.SetText( musicInfo.title + " / " + musicInfo.music_artist_name );
		m_CancelButton.SetValueChangedDelegate( OnCancelClicked );
		// Stopping first keeps a second Active from running two Load coroutines over the same
		// fields.
		StopAllCoroutines();
		StartCoroutine( Load() );
	}

	IEnumerator Load()
	{
		string folder = Network.DATA_DOWNLOAD_URL + "music/" + mMusicInfo.music_asset_idx + "/";
		List<DownloadData> files = new List<DownloadData>();
		files.Add( new DownloadData( DownloadData.DATA_TYPE.NOTE, folder + "chart.txt" ) );
		files.Add( new DownloadData( DownloadData.DATA_TYPE.MUSIC, folder + "music.wav" ) );
		files.Add( new DownloadData( DownloadData.DATA_TYPE.IMAGE, Network.IMAGE_DOWNLOAD_URL + "jacket/" + mMusicInfo.album_asset_idx + ".png" ) );

		for( int i = 0; i < files.Count; ++i )
		{
			while( files[ i ].www.isDone == false )
			{
				// Each finished file counts as one whole file. With three files, the audio file
				// half done gives (1 + 0.5) / 3 = 0.5, shown as 50%.
				ShowProgress( ( i + files[ i ].www.progress ) / files.Count );
				yield return null;
			}
			// The song cannot be played without its chart and audio; the jacket is only its background.
			if( files[ i ].www.error != null && files[ i ].type != DownloadData.DATA_TYPE.IMAGE )
			{
				Debug.LogError( "MusicLoading: " + files[ i ].key + " " + files[ i ].www.error );
				GUI_Main.Instance.Popup( PopupControl.Kind.Alert, Vector3.zero, null, new AlertData( string.Empty, GlobalData.GetString( StringDataEnum.AlertMsg.DownloadFailed ), GlobalData.GetString( StringDataEnum.UITEXT.OK ) ) );
				Cancel();
				yield break;
			}
		}
		ShowProgress( 1.0f );

		Dictionary<string, AudioClip> audioClips = new Dictionary<string, AudioClip>();
		// The indices follow the order the files were added: 0 is the chart, 1 the audio, 2 the
		// jacket. The audio clip is keyed "music.wav".
		audioClips.Add( "music.wav", files[ 1 ].www.GetAudioClip( false ) );
		Texture2D background = ( files[ 2 ].www.error == null ) ? BytesImage.Load( files[ 2 ].www.bytes ) : null;
		GlobalData.Instance.g_NowPlayData.SetPlayResources( files[ 0 ].www.bytes, background, audioClips );

		yield return null;
		gameObject.SetActiveRecursively( false );
		GUI_Main.Instance.ActiveGUI( GlobalEnum.GUIType.GamePlay, false );
	}

	void ShowProgress( float progress )
	{
		// The cast truncates, so 0.666 shows as 66% and only exactly 1.0 shows 100%.
		m_ProgressText.SetText( GlobalData.GetString( StringDataEnum.UITEXT.DOWNLOADING ) + " " + (int)( progress * 100.0f ) + "%" );
	}

	void OnCancelClicked( IUIObject obj )
	{
		Cancel();
	}

	void Cancel()
	{
		// Cancel can be reached from inside Load on a failed download; the coroutine then ends at
		// its yield break.
		StopAllCoroutines();
		gameObject.SetActiveRecursively( false );
		if( mCancelHandler != null )
			mCancelHandler();
	}
}
