/*
 * Drives the Community panel of the option screen, which has one sub-panel, an OPTIMIZE_Preset
 * page. ScreenInOut remembers the previous and current sub-menu, slides the previous page out,
 * then slides the new one in and refreshes it. OnDeactiveAnimEnd clears both trackers, so the next
 * ScreenInOut has nothing to slide out. Init must run first, since it records the rest position
 * that the slide animations return to.
 */
using UnityEngine;

public class CommunityContents : ContentsPanelBase
{
    public delegate void delegateAnimationEnd(bool bActive);

    public CommunityPresset m_OptimizePreset;

    //Common
    protected delegateAnimationEnd mOnAnimEndHandler = null;

    //Sub menu change animation
    private GlobalEnum.SubMenus m_ePrevMenu		= GlobalEnum.SubMenus.None;
    private GlobalEnum.SubMenus m_eCurrentMenu	= GlobalEnum.SubMenus.None;

    #region Local MonoBehaviour Functions
    public void Init()
    {
        mDefPosition = transform.position;

        m_ePrevMenu		= GlobalEnum.SubMenus.None;
        m_eCurrentMenu	= GlobalEnum.SubMenus.None;

        m_OptimizePreset.Init();
    }

    public void PreActive()
    {
        m_OptimizePreset.PreActive();
    }

    protected override void OnActiveAnimEnd(EZAnimation anim)
    {
        base.OnActiveAnimEnd( anim );
    }

    protected override void OnDeactiveAnimEnd(EZAnimation anim)
    {
        base.OnDeactiveAnimEnd( anim );

        m_ePrevMenu		= GlobalEnum.SubMenus.None;
        m_eCurrentMenu	= GlobalEnum.SubMenus.None;
    }
    #endregion

    #region External General Function
    public void ScreenInOut( bool screenIn, bool bLeft, GlobalEnum.SubMenus _eSubMenu )
    {
        // Shift the current menu into previous before taking the new one, so the outgoing page is
        // known for the slide-out below.
        m_ePrevMenu		= m_eCurrentMenu;
        m_eCurrentMenu	= _eSubMenu;

        switch( m_ePrevMenu )
        {
        case GlobalEnum.SubMenus.OPTIMIZE_Preset:	m_OptimizePreset.ScreenInOut(	false, bLeft, null );	break;
        }

        switch( m_eCurrentMenu )
        {
        case GlobalEnum.SubMenus.OPTIMIZE_Preset:	m_OptimizePreset.ScreenInOut(	screenIn, bLeft, null );	m_OptimizePreset.UpdateData();	break;
        }
    }

    /// <summary>
    /// Icon frames come in pairs per language: 0 and 1 are off and on for Korean, and 2 and 3 for
    /// other languages. For example, an enabled button in a non-Korean build plays frame 3.
    /// </summary>
    public static void UpdateButtonState( UIRadioBtn _btnRadio, PackedSprite _imgIcon )
    {
        bool bEnable = _btnRadio.Value;
        int frame = (bEnable == true ) ? 1 : 0;

        if( FT_Manager.Language != MNS.LocalizeType.KO )
        {
            frame += 2;
        }

        _imgIcon.PlayAnim( frame );

        bool bFadeOut = !bEnable;
        // A disabled button fades from 1.0 to 0.5 alpha, and an enabled one from 0.5 to 1.0, over
        // an eased quad curve with no delay.
        AnimateFadeAlpha.Do( _btnRadio.gameObject, EZAnimation.ANIM_MODE.By, (bFadeOut == true) ? 1.0f : 0.5f, (bFadeOut == true) ? 0.5f : 1.0f,
                            false, EZAnimation.GetInterpolator( EZAnimation.EASING_TYPE.InOut_Ease_Quad ), 0.0f, 0.0f, null, null );
    }
    #endregion
}
