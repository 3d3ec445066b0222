using UnityEngine;

/// <summary>
/// Two-button alert of the Play scene. Show takes the left (cancel) button's handler and label
/// before the right (ok) button's; either button runs its handler and closes the alert.
/// </summary>
public class Popup_Alert_Reward : UnityBehaviour
{
	public delegate void CloseDelegate();

	public FT_Text	m_Title;
	public FT_Text	m_Text1;
	public FT_Text	m_Text2;
	public UIButton	m_Cancel;
	public UIButton	m_OK;
	public FT_Text	m_CancelText;
	public FT_Text	m_OKText;

	private CloseDelegate m_cancelHandle;
	private CloseDelegate m_okHandle;

	public void Show(CloseDelegate cancelHandle, CloseDelegate okHandle, string text1, string text2, string title, string cancelText, string okText)
	{
		m_cancelHandle = cancelHandle;
		m_okHandle = okHandle;

		m_Title.SetText(title);
		m_Text1.SetText(text1);
		m_Text2.SetText(text2);
		m_CancelText.SetText(cancelText);
		m_OKText.SetText(okText);
		m_Cancel.SetValueChangedDelegate(obj => Close(m_cancelHandle));
		m_OK.SetValueChangedDelegate(obj => Close(m_okHandle));
	}

	void Close(CloseDelegate handle)
	{
		if (handle != null)
			handle();
		Destroy(gameObject);
	}
}
