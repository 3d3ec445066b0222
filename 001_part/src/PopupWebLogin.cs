/*
 * Shows a login text field on start and deactivates it, with its children, once its input view
 * closes, whether the input was confirmed or canceled.
 */
using UnityEngine;

public class PopupWebLogin : PopupBase
{
	public TextFieldControl m_loginTextField;
	
	
	protected override void DoStart()	
	{
		Debug.Log("[PopupWebLogin] Start");
		this.m_loginTextField.gameObject.active = true;
		m_loginTextField.Init(OnInputShowHandler, OnInputHandler);
	}

	private void Update()
	{	
	}

	private void OnInputShowHandler(bool bShow, bool isCanceled)
	{
		Debug.Log("[PopupWebLogin] OnInputShowHandler");
		if (bShow == false)
		{
			this.m_loginTextField.gameObject.SetActiveRecursively(false);
		}
	}

	private void OnInputHandler(string inputText)
	{
		Debug.Log("[PopupWebLogin] OnInputHandler");
	}

}
