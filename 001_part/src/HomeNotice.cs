using UnityEngine;

/// <summary>
/// The image notice shown over the Home screen. Closing it marks today's notice as seen and calls
/// m_onCloseBtnDown.
/// </summary>
public class HomeNotice : UnityBehaviour
{
	public delegate void delegateCloseBtnDown();

	public delegateCloseBtnDown	m_onCloseBtnDown	= null;

	public SimpleSprite			m_Image;
	public UIButton				m_CloseButton;

	protected override void DoAwake()
	{
		m_CloseButton.SetValueChangedDelegate( OnCloseClicked );
	}

	public void Initialize( Texture2D notice )
	{
		m_Image.renderer.material.mainTexture = notice;
	}

	public void Active()
	{
		gameObject.SetActiveRecursively( true );
	}

	void OnCloseClicked( IUIObject obj )
	{
		GlobalData.Instance.NoticeDate = System.DateTime.Today.Day;
		gameObject.SetActiveRecursively( false );

		if( m_onCloseBtnDown != null )
			m_onCloseBtnDown();
	}
}
