using UnityEngine;

/// <summary>
/// A file downloaded for a song from the download server: its kind, its URL (the key) and the
/// download itself.
/// </summary>
public class DownloadData
{
	public enum DATA_TYPE
	{
		NOTE,
		MUSIC,
		IMAGE,
	}

	public DATA_TYPE	type;
	public string		key;
	public WWW			www;

	public DownloadData( DATA_TYPE dataType, string url )
	{
		type = dataType;
		key = url;
		www = new WWW( url );
	}
}
