using UnityEngine;

/// <summary>
/// Popup of the Play scene that offers points for sale; its close handler runs when it closes.
/// </summary>
public class Popup_BuyPoint : UnityBehaviour
{
	public delegate void CloseDelegate();

	private CloseDelegate m_closeDelegate = null;

	public void UpdateItemInfo()
	{
	}

	public void Show(CloseDelegate closeDelegate)
	{
		m_closeDelegate = closeDelegate;
	}
}
