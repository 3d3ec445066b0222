using UnityEngine;

/// <summary>
/// Two-button alert of the Play scene. Show takes the left (cancel) button's handler and label
/// before the right (ok) button's.
/// </summary>
public class Popup_Alert_Reward : UnityBehaviour
{
	public delegate void CloseDelegate();

	private CloseDelegate m_cancelHandle;
	private CloseDelegate m_okHandle;

	public void Show(CloseDelegate cancelHandle, CloseDelegate okHandle, string text1, string text2, string title, string cancelText, string okText)
	{
		m_cancelHandle = cancelHandle;
		m_okHandle = okHandle;
	}
}
