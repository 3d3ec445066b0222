/*
 * A button-backed text field that routes keyboard input through the shared SOLVETRA_KeyboardHelper
 * and reports validity through an optional TextfieldValidChecker. Clicking the required UIButton
 * calls SetFocus. SetFocus points the helper's callbacks at this instance and opens it with the
 * stored text. Typed text returns through OnInputHandlerInternal, which stores it and forwards it
 * to the caller's handler. Init must run before use: it sizes the text clipping rect from the
 * button, keeps the two handlers and then calls Close, which closes the helper and re-runs
 * validation.
 */
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class TextFieldControl : UnityBehaviour
{
	public delegate void delegateOnInput(string text);
	public delegate void delegateOnShow(bool show, bool isCanceled);
	
	public TextfieldValidChecker checker;
	public TextfieldValidChecker.ValidType checkerType = TextfieldValidChecker.ValidType.None;

	public FT_Text m_Text = null;
	
	private delegateOnInput mOnInputHandler = null;
	private delegateOnShow mOnShowHandler = null;
	
	private float mWidth = 0.0f;
	private float mHeight = 0.0f;
	
	private string mText = string.Empty;
	
	// 유효성 체크 : null이면 항상 정상이다.
	public bool isValid()
	{
		if(checker == null)
			return true;
		
		if(checkerType == TextfieldValidChecker.ValidType.None)
			return true;
		
		return checker.isValid();
	}
	
	protected override void DoStart()
	{
		Check();
	}
	
	
	bool m_bPassword = false;
	protected override void DoAwake()
	{
		// Clicks reach OnClicked only through this registration; RequireComponent guarantees the
		// UIButton exists.
		UIButton button = gameObject.GetComponent<UIButton>();
		button.SetValueChangedDelegate(OnClicked);		
	}
	
	public void Init(delegateOnShow showHandler, delegateOnInput inputHandler)
	{
		// Clears the text first, then passes width 0 so the button keeps its current width.
		SetText(string.Empty);
		
		Init(0.0f, showHandler, inputHandler);
	}
	
	public void Init(float width, delegateOnShow showHandler, delegateOnInput inputHandler)
	{
		UIButton buttonComponent = gameObject.GetComponent<UIButton>();
		
		if(width > 0)
		{
			buttonComponent.width = width;
			buttonComponent.CalcSize();
		}
		
		mWidth = buttonComponent.width;
		mHeight = buttonComponent.height;
		
		// The clip width is the button width minus 40 scaled by the perspective scale at the
		// text's depth and by the camera scale; with width 300 and both scales 1 it is 260.
		float textClipWidth = mWidth - 40.0f * EZCamera.GetPerspectiveScale(m_Text.transform.position.z) * EZCamera.CameraScale;
		
		Rect3D textClippingRect = new Rect3D();
		// The corners are top-left, top-right and bottom-left, centred on the control in local
		// space, then moved to world space by the local-to-world matrix.
		textClippingRect.FromPoints(new Vector3(-textClipWidth * 0.5f, mHeight * 0.5f),
											new Vector3( textClipWidth * 0.5f, mHeight * 0.5f),
											new Vector3(-textClipWidth * 0.5f, -mHeight * 0.5f));
		textClippingRect.MultFast(transform.localToWorldMatrix);
		
		m_Text.ClippingRect = textClippingRect;
		
		mOnShowHandler = showHandler;
		mOnInputHandler = inputHandler;
		
		Close();
	}
	
	public void SetFocus()
	{			
		// Only the Password and ConfirmPassword types set the flag passed to Open.
		if(checkerType == TextfieldValidChecker.ValidType.Password || 
			checkerType == TextfieldValidChecker.ValidType.ConfirmPassword)
		{
			m_bPassword = true;
		}
		else
		{
			m_bPassword = false;
		}
		
		// The helper is a shared instance, so its delegates are redirected here before opening;
		// otherwise input would go to whichever field set them last.
		SOLVETRA_KeyboardHelper.Instance.SetInputDelegate(OnShowHandlerInternal, OnInputHandlerInternal);
		SOLVETRA_KeyboardHelper.Instance.Open(mText, false, m_bPassword);
		
		SOLVETRA_KeyboardHelper.Instance.UpdateNewText(mText);
	}
	
	public void Close()
	{
		SOLVETRA_KeyboardHelper.Instance.Close();
		
		Check();
	}
	
	public void SetText(string text)
	{
		mText = text;
		
		m_Text.SetText(mText);
	}
	
	public string GetText()
	{
		return mText;
	}
	
	void OnClicked(IUIObject obj)
	{
		SetFocus();
		
		// Runs after SetFocus, so it replaces the UpdateNewText(mText) call made there with an
		// empty string.
		SOLVETRA_KeyboardHelper.Instance.UpdateNewText(string.Empty);		
	}
	
	void OnShowHandlerInternal(bool show, bool isCanceled)
	{
		if (mOnShowHandler != null)
			mOnShowHandler(show, isCanceled);
	}
	
	void OnInputHandlerInternal(string inputText)
	{
		// Stored before the caller is notified, so GetText inside the handler already returns the
		// new input.
		SetText(inputText);
		
		if (mOnInputHandler != null)
			mOnInputHandler(inputText);
	}
	
	// External access functions.
	public void Check()
    {
		if (checker != null)
		{
			// Type None hides the checker and all its children instead of checking; other types
			// check the text component's m_SettedText field rather than mText.
			if(checkerType == TextfieldValidChecker.ValidType.None)
			{
				checker.gameObject.SetActiveRecursively(false);
			}
			else
			{
				checker.Check(checkerType, ref m_Text.m_SettedText);
			}
		}
    }
}
