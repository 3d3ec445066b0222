using UnityEngine;

/// <summary>
/// Class-up popup: shows the new class and the message of a ClassUpInfo (the first parameter), and
/// reports its OK button as index 0. In the lobby it is the content of the ClassUp_* popups; the
/// Play scene opens it on its own with Init.
/// </summary>
public class Popup_Alert_ClassUp : PopupBase
{
	public delegate void ShowNavigatorDelegate(string text);

	public static ShowNavigatorDelegate delegateShowNavigator = null;

	public PackedSprite	m_ClassIcon;
	public FT_Text		m_Message;
	public UIButton		m_OK;

	public override void Init(delegateOnClicked handler)
	{
		base.Init(handler);
		m_OK.SetValueChangedDelegate(OnOKClicked);
	}

	private bool		m_bNoBackground = false;

	/// <summary>
	/// Opened on its own, without a PopupBackground to close it: it closes itself after its OK.
	/// </summary>
	public void DisableBackground()
	{
		m_bNoBackground = true;
	}

	public override void UpdateParam(params object[] param)
	{
		base.UpdateParam(param);

		ClassUpInfo info = (param != null && param.Length > 0) ? param[0] as ClassUpInfo : null;
		if (info == null)
			return;

		m_ClassIcon.SetState((int)info.classType);
		m_Message.SetText(info.msg);
	}

	void OnOKClicked(IUIObject obj)
	{
		OnContentClicked(0);
		if (m_bNoBackground)
			Destroy(gameObject);
	}
}
