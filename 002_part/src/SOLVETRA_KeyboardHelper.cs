/*
 * Controls the native keyboard while keeping its own open flag, which gates every command: Open
 * sends only when the flag says closed, while Close and UpdateNewText send only when it says open.
 * Input and show handlers live as static fields on SOLVETRA_Keyboard; SetInputDelegate sets them
 * and Close clears them.
 */
using UnityEngine;

/// <summary>
/// Lazily created singleton that sends keyboard commands through the native bridge under the
/// "SOLVETRAKeyboardCommand" key.
/// </summary>
public class SOLVETRA_KeyboardHelper : SOLVETRA_NativeBase {
    private bool mIsOpenKeyboard;

    public SOLVETRA_KeyboardHelper () {
    }

    private static SOLVETRA_KeyboardHelper _Instance = null;

    public static SOLVETRA_KeyboardHelper Instance {
        get {
            if (_Instance == null) {
                _Instance = new SOLVETRA_KeyboardHelper ();
            }
            return _Instance;
        }
    }

    #region NativeBase Members

    protected override string GetCommandKey () {
        return "SOLVETRAKeyboardCommand";
    }

    protected override string GetResultKey () {
        return "SOLVETRAKeyboardResult";
    }

    protected override bool IsValid () {
        return true;
    }

    #endregion

    #region Keyboard functions

    #region Keyboard request

    protected enum eSOLVETRAKeyboardCommand {
        OPEN,
        CLOSE,
        UpdateNew,
    }
    #endregion

    /// <summary>
    /// The setter changes the flag without sending anything, so it decides whether the next Open or
    /// Close is sent or skipped.
    /// </summary>
    public bool IsOpenKeyboard {
        get { return mIsOpenKeyboard; }
        set { mIsOpenKeyboard = value; }
    }

    public void Open (string defText, bool bLabelVisible, bool bPassword) {
        if (mIsOpenKeyboard) {
            return;
        }
        Debug.Log ("************ [Unity] Open : " + defText);
        Request (MakeRequest (eSOLVETRAKeyboardCommand.OPEN.ToString (), defText, bLabelVisible, bPassword));
        // The flag is set after the request, so a second Open before Close is dropped even if it
        // carries a different default text.
        mIsOpenKeyboard = true;
    }

    public void Close () {
        if (!mIsOpenKeyboard) {
            return;
        }
        Request (MakeRequest (eSOLVETRAKeyboardCommand.CLOSE.ToString ()));
        // Handlers are cleared on close, so SetInputDelegate must be called again before the next
        // Open for events to arrive.
        SOLVETRA_Keyboard.OnKeyboardShowEvent = null;
        SOLVETRA_Keyboard.OnKeyboardInputEvent = null;
        mIsOpenKeyboard = false;
    }

    public void UpdateNewText (string text) {
        Debug.Log ("************ [Unity] UpdateNewText : " + text);
        if (mIsOpenKeyboard) {
            Request (MakeRequest (eSOLVETRAKeyboardCommand.UpdateNew.ToString (), text));
        }
    }

    public void SetInputDelegate (SOLVETRA_Keyboard.KeyboardShowDelegate showHandler, SOLVETRA_Keyboard.KeyboardInputDelegate inputHandler) {
        SOLVETRA_Keyboard.OnKeyboardShowEvent = showHandler;
        SOLVETRA_Keyboard.OnKeyboardInputEvent = inputHandler;
    }
    #endregion

}
