/*
 * Turns the server's my-album list into per-album lists of ten music ids and lets the player add
 * the currently playing song to one of them. RequestMyAlbumListAck rebuilds both lists and opens
 * the add-album popup. It passes OnAddAlbumClickHandler as the click callback and gets back the
 * handler that SetMyAlbumMusicListAck later invokes with the same m_lstAlbumData. Clicks edit
 * m_lstAlbumData in place before a packet is sent, so the popup and this class share one list. A 0
 * music id marks an empty slot throughout.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUI_AddAlbum
{
	private const int MAX_MYALBUM = 4;

	public delegate bool delegateOnAddAlbumClick(int _nIdxMyalbum);
	public delegate void delegateSetMyAlbumMusicListAck(List<GUIAddAlbumData> _lstAlbumData);
	
	/// <summary>
	/// Filled by the popup through the out parameter of ShowAddAlbumPopup. It stays null until
	/// RequestMyAlbumListAck has run, and until then SetMyAlbumMusicListAck does nothing.
	/// </summary>
	private delegateSetMyAlbumMusicListAck m_SetMyAlbumMusicListHandler;

	/// <summary>
	/// Album count as received from the server. 0 means the lists hold only the local placeholder
	/// album, which sends the next click down the album-creation path.
	/// </summary>
	private int m_nNumMyAlbum;
	
	public class GUIAddAlbumData {
		
		public string strTitle;
		/// <summary>
		/// Every entry is built with exactly ten values, one per server slot, so indexes 0 to 9 are
		/// present when slots are packed into packets.
		/// </summary>
		public List<int> lstMusic = new List<int>();
		}
	
	List<_GetMyAlbumInfo> m_lstMyalbum;
	List<GUIAddAlbumData> m_lstAlbumData;

	/// <summary>
	/// Drops both lists so each acknowledgement starts fresh instead of appending to the previous
	/// popup's data.
	/// </summary>
	void Clear()
	{	
		m_nNumMyAlbum = 0;
		if(m_lstMyalbum != null) m_lstMyalbum.Clear();
		m_lstMyalbum = null;
		
		
		if(m_lstAlbumData != null) m_lstAlbumData.Clear();
		m_lstAlbumData = null;
	}

	public void RequestMyAlbumListAck(G2C_RequestMyAlbumListAck packet)
	{
		Clear();

		m_nNumMyAlbum = packet.albumList.Count;
		if (null == m_lstMyalbum) m_lstMyalbum = new List<_GetMyAlbumInfo>();

		if (0 != m_nNumMyAlbum)
		{
			// GetRange builds a new list, replacing the empty one allocated just above, so later
			// changes to packet.albumList itself do not alter m_lstMyalbum.
			m_lstMyalbum = packet.albumList.GetRange(0, packet.albumList.Count);
		}
		else
		{
			// With no albums on the server, a placeholder with the default title and every slot at
			// -1 is shown, so the player still has one target to click.
			_GetMyAlbumInfo _datDefaultAlbum = new _GetMyAlbumInfo();
			_datDefaultAlbum.title = GlobalData.Instance.DEFAULT_ALBUM_NAME1;
			_datDefaultAlbum.album_music_idx1 = -1;
			_datDefaultAlbum.album_music_idx2 = -1;
			_datDefaultAlbum.album_music_idx3 = -1;
			_datDefaultAlbum.album_music_idx4 = -1;
			_datDefaultAlbum.album_music_idx5 = -1;
			_datDefaultAlbum.album_music_idx6 = -1;
			_datDefaultAlbum.album_music_idx7 = -1;
			_datDefaultAlbum.album_music_idx8 = -1;
			_datDefaultAlbum.album_music_idx9 = -1;
			_datDefaultAlbum.album_music_idx10 = -1;
			m_lstMyalbum.Add(_datDefaultAlbum);			
		}

		if (null == m_lstAlbumData) m_lstAlbumData = new List<GUI_AddAlbum.GUIAddAlbumData>();
		// The placeholder case still needs one entry: 0 albums gives nLoop 1, and 3 albums gives
		// 3.
		int nLoop = (0 == m_nNumMyAlbum)? 1 : m_nNumMyAlbum;
		for (int i=0; i<nLoop; ++i)
		{
			GUIAddAlbumData _datData = new GUIAddAlbumData();
			_datData.strTitle = m_lstMyalbum[i].title;
			// The server marks empty slots with -1. They are stored as 0 so the empty-slot checks
			// below only look for 0.
			_datData.lstMusic.Add((m_lstMyalbum[i].album_music_idx1 == -1)? 0 : m_lstMyalbum[i].album_music_idx1);
			_datData.lstMusic.Add((m_lstMyalbum[i].album_music_idx2 == -1)? 0 : m_lstMyalbum[i].album_music_idx2);
			_datData.lstMusic.Add((m_lstMyalbum[i].album_music_idx3 == -1)? 0 : m_lstMyalbum[i].album_music_idx3);
			_datData.lstMusic.Add((m_lstMyalbum[i].album_music_idx4 == -1)? 0 : m_lstMyalbum[i].album_music_idx4);
			_datData.lstMusic.Add((m_lstMyalbum[i].album_music_idx5 == -1)? 0 : m_lstMyalbum[i].album_music_idx5);
			_datData.lstMusic.Add((m_lstMyalbum[i].album_music_idx6 == -1)? 0 : m_lstMyalbum[i].album_music_idx6);
			_datData.lstMusic.Add((m_lstMyalbum[i].album_music_idx7 == -1)? 0 : m_lstMyalbum[i].album_music_idx7);
			_datData.lstMusic.Add((m_lstMyalbum[i].album_music_idx8 == -1)? 0 : m_lstMyalbum[i].album_music_idx8);
			_datData.lstMusic.Add((m_lstMyalbum[i].album_music_idx9 == -1)? 0 : m_lstMyalbum[i].album_music_idx9);
			_datData.lstMusic.Add((m_lstMyalbum[i].album_music_idx10 == -1)? 0 : m_lstMyalbum[i].album_music_idx10);
			m_lstAlbumData.Add(_datData);
		}
		O2Singleton<GUI_GamePlay>.Ptr.ShowAddAlbumPopup(m_lstAlbumData, OnAddAlbumClickHandler, out m_SetMyAlbumMusicListHandler);
	}

	public void SetMyAlbumMusicListAck()
	{
		if (null != m_SetMyAlbumMusicListHandler) m_SetMyAlbumMusicListHandler.Invoke(m_lstAlbumData);
	}
	
	bool OnAddAlbumClickHandler(int _nIdxMyalbum)
	{
		// Adding is refused while an album itself is playing. Returning false tells the popup
		// nothing was added.
		if (GlobalData.Instance.g_NowPlayData.is_album_play)
		{
			Debug.Log("OnAddAlbumClickHandler is not active at AlbumPlay");
			return false;
		}
		
		PlayMusicData _datPlayMusic = GlobalData.Instance.g_NowPlayData.GetCurrentMusicData(false);

		// if no album, create default album
		if (0 == m_nNumMyAlbum)
		{
			AddNewMyAlbumAndAddMusic(_datPlayMusic);
			return true;
		}

		// The duplicate check runs first, so a song already in a full album is reported as a
		// duplicate, not as full. Each check shows its own alert before false is returned.
		if (CheckSameMusic(_nIdxMyalbum, _datPlayMusic)) return false;
		if (CheckAlbumLimit(_nIdxMyalbum)) return false;

		// Fills the lowest-numbered empty slot, which CheckAlbumLimit has just guaranteed exists.
		// The local list changes before the server replies, and this changed list is what
		// SetMyAlbumMusicListAck later passes back to the popup.
		for (int i=0; i<m_lstAlbumData[_nIdxMyalbum].lstMusic.Count; ++i)
		{
			if (0 == m_lstAlbumData[_nIdxMyalbum].lstMusic[i])
			{
				m_lstAlbumData[_nIdxMyalbum].lstMusic[i] = _datPlayMusic.mMusicInfo.music_idx;
				break;
			}
		}

		// add album to list
		C2G_SetMyAlbumMusicList packet = new C2G_SetMyAlbumMusicList();
		// Server album numbers are 1-based: popup index 0 is sent as 1, and index 2 as 3.
		packet.myalbum_idx = _nIdxMyalbum + 1;
		packet.slot1_music_idx = m_lstAlbumData[_nIdxMyalbum].lstMusic[0];
		packet.slot2_music_idx = m_lstAlbumData[_nIdxMyalbum].lstMusic[1];
		packet.slot3_music_idx = m_lstAlbumData[_nIdxMyalbum].lstMusic[2];
		packet.slot4_music_idx = m_lstAlbumData[_nIdxMyalbum].lstMusic[3];
		packet.slot5_music_idx = m_lstAlbumData[_nIdxMyalbum].lstMusic[4];
		packet.slot6_music_idx = m_lstAlbumData[_nIdxMyalbum].lstMusic[5];
		packet.slot7_music_idx = m_lstAlbumData[_nIdxMyalbum].lstMusic[6];
		packet.slot8_music_idx = m_lstAlbumData[_nIdxMyalbum].lstMusic[7];
		packet.slot9_music_idx = m_lstAlbumData[_nIdxMyalbum].lstMusic[8];
		packet.slot10_music_idx = m_lstAlbumData[_nIdxMyalbum].lstMusic[9];
		MNS.Singleton<Network>.Instance.SendPacket(packet);

		return true;
	}

	void AddNewMyAlbumAndAddMusic(PlayMusicData _datPlayMusic)
	{
		// Setting the count to 1 routes later clicks through the normal slot-filling path against
		// the placeholder entry, whose first slot now holds the song.
		m_nNumMyAlbum = 1;
		m_lstAlbumData[0].lstMusic[0] = _datPlayMusic.mMusicInfo.music_idx;
	
		C2G_AddNewMyAlbumAndAddMusic packet = new C2G_AddNewMyAlbumAndAddMusic();
		// The creation packet carries the full slot layout: the song in slot 1 and 0 in the other
		// nine.
		packet.pre_album_idx = -1;
		packet.new_myalbum_title = GlobalData.Instance.DEFAULT_ALBUM_NAME1;
		packet.slot1_music_idx = _datPlayMusic.mMusicInfo.music_idx;
		packet.slot2_music_idx = 0;
		packet.slot3_music_idx = 0;
		packet.slot4_music_idx = 0;
		packet.slot5_music_idx = 0;
		packet.slot6_music_idx = 0;
		packet.slot7_music_idx = 0;
		packet.slot8_music_idx = 0;
		packet.slot9_music_idx = 0;
		packet.slot10_music_idx = 0;
		MNS.Singleton<Network>.Instance.SendPacket(packet);
	}
	

	/// <summary>
	/// Returns true, after showing an already-added alert with the song's title, when the song's
	/// music id appears in any slot of the album.
	/// </summary>
	bool CheckSameMusic(int _nidxAlbum, PlayMusicData _datPlayMusic)
	{
		foreach(int _nIdxMusic in m_lstAlbumData[_nidxAlbum].lstMusic)
		{
			if ( _nIdxMusic == _datPlayMusic.mMusicInfo.music_idx)
			{
				O2Singleton<GUI_GamePlay>.Ptr.ShowAlertPopup(null, null, 
					string.Format(GlobalData.GetString(StringDataEnum.AlertMsg.MYALBUM_ADD_ALREADY), _datPlayMusic.mMusicInfo.title),
					string.Empty, 
					GlobalData.GetString(StringDataEnum.UITEXT.NOTIFICATION), 
					string.Empty, 
					string.Empty);
				return true;
			}			
		}
		return false;
	}

	bool CheckAlbumLimit(int _nidxAlbum)
	{
		// An album counts as full only when none of its ten slots is 0. Nine songs plus one 0
		// leaves FullCheck false. On a full album it shows the full-album alert and returns true.
		bool FullCheck = true;
		
		for (int i=0; i<m_lstAlbumData[_nidxAlbum].lstMusic.Count; ++i)
		{
			if (0 == m_lstAlbumData[_nidxAlbum].lstMusic[i])
			{
				FullCheck = false;
			}
		}

		if (FullCheck)
		{
			O2Singleton<GUI_GamePlay>.Ptr.ShowAlertPopup(null, null, 
				GlobalData.GetString(StringDataEnum.AlertMsg.MYALBUM_FULL),
				string.Empty, 
				GlobalData.GetString(StringDataEnum.AlertMsg.MYALBUM), 
				string.Empty, 
				string.Empty);
			return true;
		}
		return false;
	}
}
