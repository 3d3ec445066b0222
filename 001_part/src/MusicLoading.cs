using UnityEngine;

/// <summary>
/// The song loading screen: it loads the chosen song's chart, background and audio into
/// GlobalData's NowPlayData, then starts GamePlay; cancelling calls the cancel handler.
/// </summary>
public class MusicLoading : UnityBehaviour
{
	GUI_Main.delegateMusicLoadingCanceled	mCancelHandler	= null;
	_GetMusicInfobyAlbumIDX					mMusicInfo		= null;
	int										mAlbumIndex		= 0;

	public void Active( GUI_Main.delegateMusicLoadingCanceled cancelHandler, _GetMusicInfobyAlbumIDX musicInfo, int albumIndex )
	{
		mCancelHandler = cancelHandler;
		mMusicInfo = musicInfo;
		mAlbumIndex = albumIndex;

		gameObject.SetActiveRecursively( true );
	}
}
