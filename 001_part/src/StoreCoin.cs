/*
 * A shop panel with a point page and a gem page. UpdateCoinInfo fills the point buttons from
 * Coin-type entries of the cash/point list and the gem buttons from Gem-type entries of the gem
 * list, hides unused buttons, and then deactivates the whole panel. The ScreenInOut overloads
 * slide a page in or out: a slide-in activates the page first, and a slide-out hides it in
 * OnDeactiveAnimEnd, which also restores the position saved in mDefPosition. Init must run before
 * the first overload, which reads mDefPosition without setting it.
 */
using UnityEngine;

public class StoreCoin : ContentsPanelBase
{
    public StoreButton[] m_CoinBtn;
    public StoreButton[] m_GemBtn;

    public GameObject m_gemRootObject;
    public GameObject m_pointRootObject;

    public delegate void delegateAnimationEnd(bool bActive);
    /// <summary>
    /// This handler is set only by the first ScreenInOut overload. The second overload's end
    /// callbacks therefore notify whatever handler the last first-overload call stored, or no
    /// handler if none was stored.
    /// </summary>
    protected delegateAnimationEnd mOnAnimEndHandler;

    public void Init()
    {
        mDefPosition = transform.position;
    }

    public void UpdateCoinInfo()
    {
        int i = 0;
        int j = 0;

        ShopCashItem scCash = null;

        // j counts the buttons filled. The loop stops once every button has an entry, and entries
        // of other types are skipped without using up a button.
        for( i = 0; i < NetworkData.Instance.shopCashPointList.Count; ++i )
        {
            if ( m_CoinBtn.Length <= j )
                break;

            scCash = NetworkData.Instance.shopCashPointList[i];

            if ( scCash.type == ShopCashItemType.Coin )
            {
                m_CoinBtn[j].gameObject.SetActiveRecursively(true);
                m_CoinBtn[j].UpdateInfo(scCash.product_id, scCash.price, scCash.data, scCash.event_data);
                ++j;
            }
        }

        if ( m_CoinBtn.Length > j)
        {
            for ( ; j < m_CoinBtn.Length; ++j )
            {
                m_CoinBtn[j].gameObject.SetActiveRecursively(false);
            }
        }

        i = 0;
        j = 0;

        for( i = 0; i < NetworkData.Instance.shopCashGemList.Count; ++i )
        {
            if ( m_GemBtn.Length <= j )
                break;

            scCash = NetworkData.Instance.shopCashGemList[i];

            if ( scCash.type == ShopCashItemType.Gem )
            {
                m_GemBtn[j].UpdateInfo(scCash.product_id, scCash.price, scCash.data, scCash.event_data);
                ++j;
            }
        }

        if ( m_GemBtn.Length > j)
        {
            for ( ; j < m_GemBtn.Length; ++j )
            {
                m_GemBtn[j].gameObject.SetActiveRecursively(false);
            }
        }

        // The whole panel, including both pages, is deactivated once the buttons are set.
        gameObject.SetActiveRecursively(false);
    }

    public void close()
    {
    }
    
    /// <summary>
    /// Always animates the point page. A slide-in shows the point page and hides the gem page,
    /// while a slide-out hides both pages right away, before the animation starts.
    /// </summary>
    public void ScreenInOut(bool screenIn, bool bLeft, delegateAnimationEnd animEndHandler )
    {
        mOnAnimEndHandler = animEndHandler;
        EZAnimation.CompletionDelegate endEvent = null;

        if ( screenIn )
        {
            m_pointRootObject.SetActiveRecursively(true);
            m_gemRootObject.SetActiveRecursively(false);
            endEvent = OnActiveAnimEnd;
        }
        else
        {
            m_pointRootObject.SetActiveRecursively(false);
            m_gemRootObject.SetActiveRecursively(false);
            endEvent = OnDeactiveAnimEnd;
        }

        // In portrait the direction goes into the first of the two direction arguments, otherwise
        // into the second. bLeft picks -1 and right picks 1, with a 0.3-second ExpoEaseIn slide
        // scaled by CONTENT_SIZE.
        if ( GlobalData.Instance.CurrentDisplay == ScreenOrientation.Portrait )
        {
            AnimateScreenInOut.Do(m_pointRootObject, bLeft?-1.0f:1.0f, 0.0f
                                        , screenIn, mDefPosition, ContentsControl.CONTENT_SIZE
                                        , EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ExpoEaseIn)
                                        , 0.3f, 0.0f, null, endEvent);
        }
        else
        {
            AnimateScreenInOut.Do(m_pointRootObject, 0.0f, bLeft?-1.0f:1.0f
                                        , screenIn, mDefPosition, ContentsControl.CONTENT_SIZE
                                        , EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ExpoEaseIn)
                                        , 0.3f, 0.0f, null, endEvent);
        }
    }

    /// <summary>
    /// Chooses the point page for STOREPOINTGEM_Point and the gem page for any other sub-menu,
    /// hiding the other page. A slide-in re-captures mDefPosition from the current transform, and
    /// the slide distance here is twice CONTENT_SIZE.
    /// </summary>
    public void ScreenInOut(bool screenIn, bool bLeft, GlobalEnum.SubMenus eSubMenu )
    {
        EZAnimation.CompletionDelegate endEvent = null;

        if ( screenIn )
        {
            endEvent = OnActiveAnimEnd;
            mDefPosition = transform.position;
        }
        else
        {
            endEvent = OnDeactiveAnimEnd;
        }

        GameObject root = null;

        if ( eSubMenu == GlobalEnum.SubMenus.STOREPOINTGEM_Point )
        {
            root = m_pointRootObject;
            m_gemRootObject.SetActiveRecursively(false);
        }
        else
        {
            root = m_gemRootObject;
            m_pointRootObject.SetActiveRecursively(false);
        }
        // A slide-out keeps the root shown until its animation ends (OnDeactiveAnimEnd).
        if ( screenIn )
        {
            root.SetActiveRecursively(true);
        }


        if ( GlobalData.Instance.CurrentDisplay == ScreenOrientation.Portrait )
        {
            AnimateScreenInOut.Do(root, bLeft?-1.0f:1.0f, 0.0f
                                        , screenIn, mDefPosition, ContentsControl.CONTENT_SIZE*2.0f
                                        , EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ExpoEaseIn)
                                        , 0.3f, 0.0f, null, endEvent);
        }
        else
        {
            AnimateScreenInOut.Do(root, 0.0f, bLeft?-1.0f:1.0f
                                        , screenIn, mDefPosition, ContentsControl.CONTENT_SIZE*2.0f
                                        , EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ExpoEaseIn)
                                        , 0.3f, 0.0f, null, endEvent);
        }
    }

    void OnActiveAnimEnd(EZAnimation anim)
    {
        if (mOnAnimEndHandler != null)
        {
            mOnAnimEndHandler(true);
        }
    }

    /// <summary>
    /// Moves the panel back to mDefPosition and hides the object the animation moved, so the next
    /// slide starts from the saved position.
    /// </summary>
    void OnDeactiveAnimEnd(EZAnimation anim)
    {
        transform.position = mDefPosition;
        ((GameObject)anim.GetSubject()).SetActiveRecursively(false);

        if (mOnAnimEndHandler != null)
        {
            mOnAnimEndHandler(false);
        }
    }
}
