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
	/// level and play cost.
	/// </summary>
	public void ShowList( Transform list, IEnumerable<_GetMusicInfobyAlbumIDX> songs, delegateItemClicked clickedHandler )
	{
		List<string> texts = new List<string>();
		foreach( _GetMusicInfobyAlbumIDX info in songs )
			texts.Add( info.title + " / " + info.music_artist_name + " / Lv." + info.level + " / " + PBX_Text.ConvertNumberTo3DigitComma( info.purchase_cash_cost ) );
		ShowItems( list, texts, clickedHandler );
	}

	/// <summary>
	/// Shows one item a text under list; the items left over go back to the pool, hidden.
	/// </summary>
	public void ShowItems( Transform list, List<string> texts, delegateItemClicked clickedHandler )
	{
		mOnItemClicked = clickedHandler;

		for( int i = mItems.Count; i < texts.Count; ++i )
		{
			GameObject go = new GameObject( "Item" + i );
			go.AddComponent<FT_Text>();
			UIListItem newItem = go.AddComponent<UIListItem>();
			newItem.SetValueChangedDelegate( OnItemClicked );
			mItems.Add( newItem );
		}

		for( int i = 0; i < mItems.Count; ++i )
		{
			bool shown = i < texts.Count;
			mItems[ i ].transform.parent = shown ? list : transform;
			mItems[ i ].gameObject.active = shown;
			if( shown )
				mItems[ i ].GetComponent<FT_Text>().SetText( texts[ i ] );
		}
	}

	public void HideList()
	{
		ShowItems( transform, new List<string>(), null );
	}

	void OnItemClicked( IUIObject obj )
	{
		if( mOnItemClicked != null )
			mOnItemClicked( mItems.IndexOf( (UIListItem)obj ) );
	}
}
