/*
 * Drives a one-shot alert popup. ShowPopup fills the title and two text lines, localizes the
 * button captions and picks the button layout. Any button then runs its callback and destroys the
 * popup object. With an OK callback the dialog shows OK and Cancel; without one it shows a single
 * accept button. Close, accept and cancel all route to the close callback, and only OK routes to
 * the OK callback.
 */
using System;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// Alert Dialog
public class GUI_Alert : UnityBehaviour {

    /// Buttons used in the dialog
    public UIButton m_Close;
    public UIButton m_accept;
    public UIButton m_ok;
    public UIButton m_cancel;
    public delegate void CloseDelegate();
    /// what to do whend the dialog is closed
    public CloseDelegate m_closeHandle;
    /// <summary>
    /// Set only when ShowPopup receives an OK callback and cleared otherwise, so OK never runs a
    /// callback from an earlier call.
    /// </summary>
    public CloseDelegate m_okHandle;

    /// title text of the alert window
    public FT_Text m_title;
    /// main text of the alert window
    public FT_Text m_text1;
    /// sub text of the alert window

    public FT_Text m_text2;
    public FT_Text m_okText;
    public FT_Text m_acceptText;
    public FT_Text m_cancelText;

    public EZAnimate m_popupBG;
    public GameObject m_objPopup;

    protected override void DoStart()
    {
        m_Close.SetValueChangedDelegate(OnClose);
        m_accept.SetValueChangedDelegate(OnClose);
        m_cancel.SetValueChangedDelegate(OnClose);
        m_ok.SetValueChangedDelegate(OnOK);


    }
    public  void ShowPopup(CloseDelegate closeDelegate, CloseDelegate okDelegate/*ok버튼에 넣을 버튼*/, string text1, string text2, string title)
    {
        m_okText.SetText(GlobalData.GetString(StringDataEnum.UITEXT.OK));
        m_acceptText.SetText(GlobalData.GetString(StringDataEnum.UITEXT.OK));
        m_cancelText.SetText(GlobalData.GetString(StringDataEnum.UITEXT.CANCEL));

        m_title.SetText(title);
        m_text1.SetText(text1);
        m_text2.SetText(text2);

        // Replaced on every call, including with null, in which case closing runs no callback.
        m_closeHandle = closeDelegate;
        if (okDelegate != null)
        {
            m_cancel.gameObject.SetActiveRecursively(true);
            m_ok.gameObject.SetActiveRecursively(true);
            m_accept.gameObject.SetActiveRecursively(false);

            m_okHandle = okDelegate;/*ok설정*/
        }
        else
        {
            m_okHandle = null;
            m_cancel.gameObject.SetActiveRecursively(false);
            m_ok.gameObject.SetActiveRecursively(false);
            m_accept.gameObject.SetActiveRecursively(true);
        }
        // Plays background animation 0 each time the popup is shown.
        m_popupBG.PlayAnim(0);
    }

    void OnOK(IUIObject obj)
    {
        if (m_okHandle != null)
            m_okHandle();
        // Destroying the whole game object makes each popup single-use, so the next alert needs a
        // new instance.
        Destroy(gameObject);
    }

    void OnClose(IUIObject obj)
    {

        if (m_closeHandle != null)
            m_closeHandle();
        Destroy(gameObject);
    }

    public void Rotate(int nAngle)
    {
        // Sets only the z angle and replaces any earlier rotation instead of adding to it: 90 then
        // 180 leaves the popup at 180.
        m_objPopup.transform.localEulerAngles = new Vector3(0, 0, nAngle);
    }
}
