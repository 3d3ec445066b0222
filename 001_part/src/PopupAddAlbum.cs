using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Popup of the result screen that adds the song to one of the player's albums: a row an album,
/// tapped to add the song there. It hands back the handler that refreshes its album list once the
/// server has stored the change.
/// </summary>
public class PopupAddAlbum : UnityBehaviour
{
	/// <summary>
	/// One row an album, each a button with its text (title and songs held).
	/// </summary>
	public UIButton[]	m_Rows;
	public UIButton		m_Close;

	private List<GUI_AddAlbum.GUIAddAlbumData>	m_lstAlbumData = null;
	private GUI_AddAlbum.delegateOnAddAlbumClick	m_onAddAlbumClick = null;

	public void ShowPopup(List<GUI_AddAlbum.GUIAddAlbumData> _lstAlbumData, GUI_AddAlbum.delegateOnAddAlbumClick _delegateOnAddAlbumClick, out GUI_AddAlbum.delegateSetMyAlbumMusicListAck _delegateSetMyAlbumMusicListAck)
	{
		m_onAddAlbumClick = _delegateOnAddAlbumClick;
		_delegateSetMyAlbumMusicListAck = UpdateAlbumList;

		foreach (UIButton row in m_Rows)
		{
			row.SetValueChangedDelegate(OnRowClicked);
		}
		m_Close.SetValueChangedDelegate(obj => Destroy(gameObject));
		UpdateAlbumList(_lstAlbumData);
	}

	public void Rotate(int nAngle)
	{
		transform.localEulerAngles = new Vector3(0, 0, nAngle);
	}

	void UpdateAlbumList(List<GUI_AddAlbum.GUIAddAlbumData> _lstAlbumData)
	{
		m_lstAlbumData = _lstAlbumData;
		for (int i = 0; i < m_Rows.Length; ++i)
		{
			m_Rows[i].gameObject.SetActiveRecursively(i < m_lstAlbumData.Count);
			if (i < m_lstAlbumData.Count)
			{
				List<int> songs = m_lstAlbumData[i].lstMusic;
				m_Rows[i].GetComponent<FT_Text>().SetText(m_lstAlbumData[i].strTitle + " " + songs.FindAll(idx => idx != 0).Count + "/" + songs.Count);
			}
		}
	}

	void OnRowClicked(IUIObject obj)
	{
		m_onAddAlbumClick(System.Array.IndexOf(m_Rows, obj));
	}
}
