using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Popup of the result screen that adds the song to one of the player's albums. It hands back the
/// handler that refreshes its album list once the server has stored the change.
/// </summary>
public class PopupAddAlbum : UnityBehaviour
{
	private List<GUI_AddAlbum.GUIAddAlbumData>	m_lstAlbumData = null;
	private GUI_AddAlbum.delegateOnAddAlbumClick	m_onAddAlbumClick = null;

	public void ShowPopup(List<GUI_AddAlbum.GUIAddAlbumData> _lstAlbumData, GUI_AddAlbum.delegateOnAddAlbumClick _delegateOnAddAlbumClick, out GUI_AddAlbum.delegateSetMyAlbumMusicListAck _delegateSetMyAlbumMusicListAck)
	{
		m_lstAlbumData = _lstAlbumData;
		m_onAddAlbumClick = _delegateOnAddAlbumClick;
		_delegateSetMyAlbumMusicListAck = UpdateAlbumList;
	}

	public void Rotate(int nAngle)
	{
		transform.localEulerAngles = new Vector3(0, 0, nAngle);
	}

	void UpdateAlbumList(List<GUI_AddAlbum.GUIAddAlbumData> _lstAlbumData)
	{
		m_lstAlbumData = _lstAlbumData;
	}
}
