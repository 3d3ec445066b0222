/*
 * Keeps paired Facebook and Twitter login and logout buttons in step with each service's
 * authorization state. Init gives the static wrapper classes UpdateFacebookState and
 * UpdateTwitterState as state handlers, and UpdateData polls both services directly. A login click
 * installs a one-shot response callback and then starts authorization; the callback clears itself
 * again. A logout click updates the buttons at once, without waiting for a reply.
 */
using UnityEngine;

public class MyAccountSNS : ContentsPanelBase
{
	#region Ref
	public UIButton	m_FaceBookLogin;
	public UIButton	m_FaceBookLogout;
	public UIButton	m_TwitterLogin;
	public UIButton	m_TwitterLogout;
	
	public PackedSprite	m_FaceBookLoginText;
	public PackedSprite	m_FaceBookLogoutText;
	public PackedSprite	m_TwitterLoginText;
	public PackedSprite	m_TwitterLogoutText;
	#endregion
	
	#region Init
	public void Init()
	{	
		mDefPosition = this.transform.position;
		
		SOLVETRA_Twitter.UpdateTwitterStateHandler = UpdateTwitterState;
		SOLVETRA_Facebook.UpdateFacebookStateHandler = UpdateFacebookState;
		
		m_FaceBookLogin.SetValueChangedDelegate( OnFacebookLoginClicked );
		m_FaceBookLogout.SetValueChangedDelegate( OnFacebookLogoutClicked );
		m_TwitterLogin.SetValueChangedDelegate( OnTwitterLoginClicked );
		m_TwitterLogout.SetValueChangedDelegate( OnTwitterLogoutClicked );
	}
	
	public void UpdateData()
	{
		UpdateFacebookState();
		UpdateTwitterState();
	}	
	#endregion

	#region Func
	void UpdateFacebookState()
	{
		FacebookAccess( SOLVETRA_Facebook_Helper.Instance.IsAuthorized() );
	}
	
	void UpdateTwitterState()
	{
		TwitterAccess( SOLVETRA_Twitter_Helper.Instance.IsAuthorized() );
	}
	
	/// <summary>
	/// For each pair, one button is enabled and the other disabled, and each caption plays the
	/// active or inactive animation to match.
	/// </summary>
	void FacebookAccess( bool bAccess )
	{
		if( bAccess == true )
		{
			m_FaceBookLogin.SetControlState( UIButton.CONTROL_STATE.DISABLED );
			m_FaceBookLogout.SetControlState( UIButton.CONTROL_STATE.NORMAL );
			m_FaceBookLoginText.PlayAnim( "OPTION_On_Active" );
			m_FaceBookLogoutText.PlayAnim( "OPTION_Off" );
		}
		else
		{
			m_FaceBookLogin.SetControlState( UIButton.CONTROL_STATE.NORMAL );
			m_FaceBookLogout.SetControlState( UIButton.CONTROL_STATE.DISABLED );
			m_FaceBookLoginText.PlayAnim( "OPTION_On" );
			m_FaceBookLogoutText.PlayAnim( "OPTION_Off_Active" );
		}
	}
	
	void TwitterAccess( bool bAccess )
	{
		if( bAccess == true )
		{
			m_TwitterLogin.SetControlState( UIButton.CONTROL_STATE.DISABLED );
			m_TwitterLogout.SetControlState( UIButton.CONTROL_STATE.NORMAL );
			m_TwitterLoginText.PlayAnim( "OPTION_On_Active" );
			m_TwitterLogoutText.PlayAnim( "OPTION_Off" );
		}
		else
		{
			m_TwitterLogin.SetControlState( UIButton.CONTROL_STATE.NORMAL );
			m_TwitterLogout.SetControlState( UIButton.CONTROL_STATE.DISABLED );
			m_TwitterLoginText.PlayAnim( "OPTION_On" );
			m_TwitterLogoutText.PlayAnim( "OPTION_Off_Active" );
		}
	}
	
	#endregion
	
	#region Event
	void OnFacebookLoginClicked( IUIObject _Obj )
	{
		SOLVETRA_Facebook.OnFacebookResponseHandler = OnFacebookAuthResult;
		SOLVETRA_Facebook_Helper.Instance.Authorize();
	}
	
	void OnFacebookLogoutClicked( IUIObject _Obj )
	{
		FacebookAccess( false );
		SOLVETRA_Facebook_Helper.Instance.Logout();
	}
	
	void OnTwitterLoginClicked( IUIObject _Obj )
	{
		SOLVETRA_Twitter.OnTwitterResponseHandler = OnTwitterAuthResult;
		SOLVETRA_Twitter_Helper.Instance.Authorize();
	}
	
	void OnTwitterLogoutClicked( IUIObject _Obj )
	{
		TwitterAccess( false );
		SOLVETRA_Twitter_Helper.Instance.LogoffAll();
	}
	#endregion
	
	#region Callback
	/// <summary>
	/// Input is unblocked for every response. A successful authorize or logout sets the buttons
	/// directly. An error, or any other response type, falls back to asking the helper whether it
	/// is authorized. The handler is cleared last.
	/// </summary>
	void OnTwitterAuthResult( SOLVETRA_Twitter.eTwitterResponse response, SOLVETRA_Twitter.eTwitterError error, string errMsg )
	{
		Debug.Log("response : " + response + " error : " + error);
		GUI_Main.Instance.BlockInput( false, false );
		
		if( response == SOLVETRA_Twitter.eTwitterResponse.AUTHORIZE && error == SOLVETRA_Twitter.eTwitterError.NONE )
		{
			TwitterAccess( true );
		}
		else if( response == SOLVETRA_Twitter.eTwitterResponse.LOGOUT && error == SOLVETRA_Twitter.eTwitterError.NONE )
		{
			TwitterAccess( false );
		}
		else
		{
			TwitterAccess( SOLVETRA_Twitter_Helper.Instance.IsAuthorized() );
		}
		
		SOLVETRA_Twitter.OnTwitterResponseHandler = null;
	}
	
	/// <summary>
	/// The handler is cleared first, then input is unblocked. On an error, or on any other response
	/// type, the buttons keep their current state, whereas the Twitter callback re-reads the helper
	/// in that case.
	/// </summary>
	void OnFacebookAuthResult( SOLVETRA_Facebook.eFacebookResponse response, SOLVETRA_Facebook.eFacebookError error, string errMsg )
	{
		SOLVETRA_Facebook.OnFacebookResponseHandler = null;
		GUI_Main.Instance.BlockInput( false, false );

		if( response == SOLVETRA_Facebook.eFacebookResponse.OPEN_SESSION )
		{
			if( error == SOLVETRA_Facebook.eFacebookError.NONE )
				FacebookAccess( true );
		}
		else if( response == SOLVETRA_Facebook.eFacebookResponse.LOGOUT )
		{
			if( error == SOLVETRA_Facebook.eFacebookError.NONE )
				FacebookAccess( false );
		}
		
	}
	#endregion
}
