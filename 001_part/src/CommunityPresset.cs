/*
 * Backs the Community preset page, which holds a single QnA button. It sets its icon to a fixed
 * frame that depends only on the language. When the slide-in animation finishes, it opens an
 * external web page through Application.OpenURL and tells the option screen to leave the main-menu
 * URL state and unblock its Community button.
 */
using UnityEngine;

public class CommunityPresset : ContentsPanelBase
{
	public UIButton m_btnQnA;
	public PackedSprite m_imgQnA;
	public GameObject m_objQnA;

	private bool m_bInit = false;

	public OptionContents optionContents;	

	#region Local MonoBehaviour Functions
	public void Init()
	{
		// The rest position is captured here and used by the base class to restore the panel after
		// it slides out, so Init must precede ScreenInOut.
		mDefPosition = transform.position;

		m_btnQnA.SetValueChangedDelegate( OnQnAClicked );		
		
		m_bInit = true;
	}

	public void PreActive()
	{
		UpdateButtonState( m_btnQnA, m_imgQnA );	
	}
	
	public void UpdateData()
	{
		m_bInit = false;
		PreActive();
		m_bInit = true;
	}

	protected override void OnActiveAnimEnd(EZAnimation anim)
	{
		base.OnActiveAnimEnd( anim );
		
		// The page opens only once the slide-in completes, so the panel has finished animating
		// before the app hands off to the browser.
		Application.OpenURL("http://event.example/analytics/option_web_url.php?mode=community");

		optionContents.OnMainMenuSelectedWhitUrl(false);
		optionContents.BlockButton(GlobalEnum.MainMenus.OPTION_Community, false);
	}


	#endregion

	private void OnQnAClicked( IUIObject _Obj )
	{
		UpdateButtonState( m_btnQnA, m_imgQnA );	
		
		if( m_bInit == false )
		return;

	}
	
	#region External General Functions

	public void UpdateButtonState( UIButton _btnRadio, PackedSprite _imgIcon )
	{
		bool bEnable = false;
	
		// bEnable is false here, so the frame is always the backup frame: 0 for Korean and 2
		// otherwise.
		int endFrame = ( FT_Manager.Language == MNS.LocalizeType.KO ) ? 0 : 2;
		int backUpFrame = ( FT_Manager.Language == MNS.LocalizeType.KO ) ? 0 : 2;
		int frame = ( bEnable == true ) ? endFrame : backUpFrame;

		_imgIcon.PlayAnim( frame );
	}
	#endregion
}
