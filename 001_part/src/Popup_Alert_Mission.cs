using UnityEngine;

/// <summary>
/// The alert that tells the player the missions have been renewed; its OK calls m_okHandle.
/// </summary>
public class Popup_Alert_Mission : UnityBehaviour
{
	public delegate void CloseDelegate();

	public CloseDelegate m_okHandle = null;

	public void Show()
	{
		gameObject.SetActiveRecursively( true );
	}
}
