using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of the song list items of the music list (a scene object of the GUI scene). A list screen
/// shows one item a song under its list object; a tapped item reports its index in the list shown.
/// </summary>
public class MusicListPool : UnityBehaviour
{
	public delegate void delegateItemClicked( int index );

	List<UIListItem>		mItems			= new List<UIListItem>();
	delegateItemClicked		mOnItemClicked	= null;

	/// <summary>
	/// Shows the songs as the items Item0, Item1, … under list, each with the song's title, artist,
	/// level and play cost; the items left over go back to the pool, hidden.
	/// </summary>
	public void ShowList( Transform list, IEnumerable<_GetMusicInfobyAlbumIDX> songs, delegateItemClicked clickedHandler )
	{
		mOnItemClicked = clickedHandler;

		int count = 0;
		foreach( _GetMusicInfobyAlbumIDX info in songs )
		{
			if( count == mItems.Count )
			{
				GameObject go = new GameObject( "Item" + count );
				go.AddComponent<FT_Text>();
				UIListItem newItem = go.AddComponent<UIListItem>();
				newItem.SetValueChangedDelegate( OnItemClicked );
				mItems.Add( newItem );
			}
			UIListItem item = mItems[ count++ ];
			item.transform.parent = list;
			item.gameObject.active = true;
			item.GetComponent<FT_Text>().SetText( info.title + " / " + info.music_artist_name + " / Lv." + info.level + " / "
				+ PBX_Text.ConvertNumberTo3DigitComma( info.purchase_cash_cost ) );
		}

		for( int i = count; i < mItems.Count; ++i )
		{
			mItems[ i ].transform.parent = transform;
			mItems[ i ].gameObject.active = false;
		}
	}

	public void HideList()
	{
		ShowList( transform, new List<_GetMusicInfobyAlbumIDX>(), null );
	}

	void OnItemClicked( IUIObject obj )
	{
		if( mOnItemClicked != null )
			mOnItemClicked( mItems.IndexOf( (UIListItem)obj ) );
	}
}
