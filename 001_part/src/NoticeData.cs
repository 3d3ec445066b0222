using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The notices of the Home screen: the text asset "Notice" holds the text notices, one a line, and
/// the texture "NoticeImage", when there is one, is the image notice, shown by Home once a day.
/// Without these resources there is no notice.
/// </summary>
public class NoticeData
{
	private static NoticeData _instance = null;
	public static NoticeData Instance
	{
		get
		{
			if( _instance == null )
				_instance = new NoticeData();
			return _instance;
		}
	}

	List<string> mNotices = new List<string>();

	public void LoadFile()
	{
		mNotices.Clear();
		TextAsset text = Resources.Load( "Notice" ) as TextAsset;
		if( text != null )
		{
			foreach( string line in text.text.Split( '\n' ) )
			{
				if( line.Trim().Length > 0 )
					mNotices.Add( line.Trim() );
			}
		}

		Texture2D image = Resources.Load( "NoticeImage" ) as Texture2D;
		if( image != null )
			GlobalData.Instance.notifycation = image;
	}

	/// <summary>
	/// Gives the next notice text, or false when there is none left.
	/// </summary>
	public bool GetNotice( ref string text )
	{
		if( mNotices.Count == 0 )
			return false;

		text = mNotices[ 0 ];
		mNotices.RemoveAt( 0 );
		return true;
	}
}
