using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the items of the result panels; an item shows either one song's result or the results
/// of an album play.
/// </summary>
public class ResultInfoItemBase : UnityBehaviour
{
	public void UpdateInfo(PlayMusicData playMusicData)
	{
		UpdateResult(playMusicData);
	}

	protected virtual void UpdateResult(PlayMusicData playMusicData)
	{
	}

	protected virtual void UpdateAlbumResult(List<PlayMusicData> playMusicDataList)
	{
	}
}
