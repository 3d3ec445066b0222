using UnityEngine;

/// <summary>
/// The image notice shown over the Home screen; closing it calls m_onCloseBtnDown.
/// </summary>
public class HomeNotice : UnityBehaviour
{
	public delegate void delegateCloseBtnDown();

	public delegateCloseBtnDown	m_onCloseBtnDown	= null;

	Texture2D					mNotice				= null;

	public void Initialize( Texture2D notice )
	{
		mNotice = notice;
	}

	public void Active()
	{
		gameObject.SetActiveRecursively( true );
	}
}
