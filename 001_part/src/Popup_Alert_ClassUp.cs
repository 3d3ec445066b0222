using UnityEngine;

/// <summary>
/// Class-up popup: shows the new class, its message and the rewards of a ClassUpInfo, and calls
/// the Init handler when it is closed.
/// </summary>
public class Popup_Alert_ClassUp : UnityBehaviour
{
	public delegate void ShowNavigatorDelegate(string text);
	public delegate void ClickedDelegate(int index);

	public static ShowNavigatorDelegate delegateShowNavigator = null;

	private ClickedDelegate m_onClicked = null;

	public void Init(ClickedDelegate onClicked)
	{
		m_onClicked = onClicked;
	}

	public void DisableBackground()
	{
	}

	public void UpdateParam(params object[] param)
	{
	}
}
