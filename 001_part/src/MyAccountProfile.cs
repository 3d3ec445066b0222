/*
 * Drives the account profile panel. It shows nickname, email, class and version text, and picks
 * which buttons and fields are visible from NetworkData.account_flag. It also runs a chain of
 * popups in which each callback opens the next: SignUp, then EmailVerify, then SignUp_Check, then
 * a C2G_RequestAccountRegist packet. The reply to that packet ends in a logout to the title
 * screen. A second path goes through the SignUpConsent popup and two SMS packets, rate-limited by
 * a 30-second flag that CodeCallTimer resets.
 */
using UnityEngine;

public class MyAccountProfile : ContentsPanelBase
{
	#region Ref
	public FT_Text m_NicknameText;
	public FT_Text m_EmailText;
	
	public FT_Text m_Gameversion;
	
	//class
	public SimpleSprite m_ClassIcon;
	public GameObject m_ClassNameFiled;
	public FT_Text m_ClassText;
	
	//공식계정
	public FT_Text m_formalUserDescription;

	// Logout
	public UIButton m_Logout;
	
	// 공식 계정 전환
	public UIButton m_ChangeFormalUser;
	
	// Terms
	public UIButton m_Terms;
	public UIButton m_Terms_A;
	
	// 공식 계정 전환
	public FT_Text m_textUserStateChange;
	
	public CashPanel	m_PointGemPanel;
	
	public GameObject m_objEmailField;
	public GameObject m_objEmailLabel;
	
	#endregion
	
	string		m_UserEmail			= string.Empty;
	
	/// <summary>
	/// Kept so the consent popup can be closed later, either by its button 1 or when
	/// OnRequestRegistConfirmAck gets return code 0.
	/// </summary>
	private PopupBackground m_PopupOnSignUpConsent;
	/// <summary>
	/// Becomes true once an SMS code has been requested, and no code path sets it back to false.
	/// The confirm button is refused until then.
	/// </summary>
	private bool btn_verificationcode_state;
	/// <summary>
	/// False for 30 seconds after an SMS code request, which blocks a repeat request. CodeCallTimer
	/// sets it back to true.
	/// </summary>
	private bool code_call_state = true;

	/// <summary>
	/// DoOnEnable registers the three ack handlers each time the panel is enabled, and DoOnDisable
	/// removes the same three. Replies that arrive while the panel is disabled therefore do not
	/// reach these methods.
	/// </summary>
	protected override void DoOnEnable()
	{
		base.DoOnEnable();
		
		// 회원 가입 메세지 핸들러 추가
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestAccountRegistAck>( OnRequestAccountRegistAck );
		
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestSMSAuthcodeAck>( OnRequestSMSAuthcodeAck );
		NetworkHandler.Instance.Add_G2C_Handler<G2C_RequestRegistConfirmAck>( OnRequestRegistConfirmAck );

	}
	
	protected override void DoOnDisable()
	{
		base.DoOnDisable();
		
		// 회원 가입 메세지 핸들러 제거
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestAccountRegistAck>( OnRequestAccountRegistAck );
		
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestSMSAuthcodeAck>( OnRequestSMSAuthcodeAck );
		NetworkHandler.Instance.Remove_G2C_Handler<G2C_RequestRegistConfirmAck>( OnRequestRegistConfirmAck );

	}

	#region Init
	/// <summary>
	/// Account flags 9 and 0 each get their own description and label. Any other flag only switches
	/// the label to the verify text and leaves the description as it was. Both terms buttons share
	/// one handler.
	/// </summary>
	public void Init()
	{	
		// Stores the panel's current position in the inherited mDefPosition.
		mDefPosition = this.transform.position;
		if(NetworkData.Instance.account_flag == 9)
		{
			m_formalUserDescription.SetText(GlobalData.GetString(StringDataEnum.UITEXT.FORMAL_USER_REWARD));
			m_textUserStateChange.SetText(GlobalData.GetString(StringDataEnum.UITEXT.CHANGE_FORMAL_USER));
		}
		else if(NetworkData.Instance.account_flag == 0)
		{
			m_formalUserDescription.SetText(GlobalData.GetString(StringDataEnum.Account.MY_INFO_TIP_EMAIL));
			m_textUserStateChange.SetText(GlobalData.GetString(StringDataEnum.UITEXT.EMAIL_CONFIRM));
		}
		else
		{
			m_textUserStateChange.SetText(GlobalData.GetString(StringDataEnum.UITEXT.VERIFY));
		}
		
		m_Logout.SetValueChangedDelegate( OnTouchedLogout );
		m_ChangeFormalUser.SetValueChangedDelegate( OnTouchedChangeFormalUser );
		m_Terms.SetValueChangedDelegate( OnTouchedTerms );
		m_Terms_A.SetValueChangedDelegate( OnTouchedTerms );
	}

	/// <summary>
	/// Flags 2 and 3 get one layout: email shown, upgrade button hidden, and m_Terms shown instead
	/// of m_Terms_A. Every other flag gets the reverse. UpdateClassInfo runs last and can override
	/// part of this layout.
	/// </summary>
	public void UpdateData()
	{
		m_PointGemPanel.Active(null);
		// 정식계정
		if(NetworkData.Instance.account_flag == 2 || NetworkData.Instance.account_flag == 3)
		{
			m_formalUserDescription.SetText(string.Empty);
			m_ChangeFormalUser.gameObject.SetActiveRecursively(false);
			m_objEmailField.SetActiveRecursively(true);
			m_objEmailLabel.SetActiveRecursively(true);
			m_Terms.gameObject.SetActiveRecursively(true);
			m_Terms_A.gameObject.SetActiveRecursively(false);
		}
		else
		{
			m_formalUserDescription.active = true;
			m_ChangeFormalUser.gameObject.SetActiveRecursively(true);
			m_objEmailField.SetActiveRecursively(false);
			m_objEmailLabel.SetActiveRecursively(false);
			m_Terms.gameObject.SetActiveRecursively(false);
			m_Terms_A.gameObject.SetActiveRecursively(true);
		}
		
		UpdateClassInfo();
	}
	
	/// <summary>
	/// Reloads the texts from NetworkData without changing which objects are visible.
	/// </summary>
	public void RefreshText()
	{
		m_PointGemPanel.RefreshText();
		m_EmailText.SetText(NetworkData.Instance.eMail);
		m_NicknameText.SetText(NetworkData.Instance.UserNickname);
		m_ClassText.SetText(NetworkData.Instance.UserLevelName);
	}
	#endregion

	protected override void OnActiveAnimEnd(EZAnimation anim)
	{
		base.OnActiveAnimEnd(anim);
		m_EmailText.SetText(NetworkData.Instance.eMail);
		m_NicknameText.SetText(NetworkData.Instance.UserNickname);
	}
	protected override void OnDeactiveAnimEnd(EZAnimation anim){

		base.OnDeactiveAnimEnd(anim);
		m_PointGemPanel.DeActive();
	}

	#region Event
	/// <summary>
	/// Clears the stored credentials and login state first, then drops the game-server connection
	/// and returns to the title GUI.
	/// </summary>
	void OnTouchedLogout(IUIObject _Obj)
	{
		GlobalData.Instance.WasLogin = false;
		GlobalData.Instance.TryFormal = false;
		GlobalData.Instance.UserName = string.Empty;
		GlobalData.Instance.Password = string.Empty;
		GlobalData.Instance.bIsLogOut = true;
		GlobalData.Instance.CurrentLoginType = GlobalEnum.LoginType.None;
		Network.Instance.DisconnectTo( MNS.ServerType.GAME );
		GUI_Main.Instance.ActiveGUI( GlobalEnum.GUIType.Title, false );
	}
	
	/// <summary>
	/// Flag 9 opens the join popup on Korean systems and the sign-up popup otherwise. Flag 0 opens
	/// email verification. Any other flag does nothing.
	/// </summary>
	void OnTouchedChangeFormalUser(IUIObject _Obj)
	{
		//공식 이메일 계정 전환
		if(NetworkData.Instance.account_flag == 9)
		{
			//전환 보상 패키지
			if(Application.systemLanguage == SystemLanguage.Korean) 
				GUI_Main.Instance.PopupWithData( PopupControl.Kind.Join, OnSignUpWithoutEmail );
			else
				GUI_Main.Instance.PopupWithData( PopupControl.Kind.SignUp, OnSignUp );
		}
		//이메일 패키지
		else if(NetworkData.Instance.account_flag == 0)
		{
			GUI_Main.Instance.PopupWithData( PopupControl.Kind.EmailVerify, OnEmailVerify );
		}
	}
	
	/// <summary>
	/// Opens the policy page in the external browser, choosing the Korean or English query from the
	/// system language.
	/// </summary>
	void OnTouchedTerms(IUIObject _Obj)
	{
		if(Application.systemLanguage == SystemLanguage.Korean) 
		{
			Application.OpenURL("http://policies.example/policies/?lang=kr");
		}
		else
		{
			Application.OpenURL("http://policies.example/policies/?lang=en");
		}
	}
	
	void OnClause(int btnIndex, PopupControl.Kind type, params object[] data)
	{
		switch(btnIndex)
		{
			case 0 : break;
			default : GUI_Main.Instance.PopupWithData( PopupControl.Kind.SignUp, OnSignUp ); break;
		}
	}
	
	/// <summary>
	/// Button 1 opens the consent popup, keeps its handle, and places a warning alert over it.
	/// Button 0 falls back to the regular sign-up popup. Other button indices are ignored.
	/// </summary>
	void OnSignUpWithoutEmail(int btnIndex, PopupControl.Kind kind, params object[] data)
	{
		Debug.Log("Button Index :    " + btnIndex);
		switch(btnIndex)
		{
			case 1 :
				m_PopupOnSignUpConsent = GUI_Main.Instance.PopupWithData( PopupControl.Kind.SignUpConsent, OnSignUpConsent );
				AlertData alertData = new AlertData("", GlobalData.GetString(StringDataEnum.POPUPTEXT.SIGNUPCONSENTWARNING),GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
				GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);
				break;
			case 0 :
				GUI_Main.Instance.PopupWithData( PopupControl.Kind.SignUp, OnSignUp );
				break;
		}
	}

	/// <summary>
	/// Button 0 requests an SMS code, button 1 closes the popup, and button 2 submits the received
	/// code. The data array is read by position: 1 is the name, 2 the birth date, 3 the phone
	/// number and 4 the code. The flag checked is data[5] for button 0 and data[0] for button 2,
	/// each compared with the string True.
	/// </summary>
	void OnSignUpConsent(int btnIndex, PopupControl.Kind kind, params object[] data)
	{
		Debug.Log("OnSignUpConsent Button Index :    " + btnIndex);
		
		switch(btnIndex)
		{
			case 0 :
				// Both the flag and the cooldown must hold. Otherwise, including a second tap
				// within 30 seconds, the consent alert is shown and nothing is sent.
				if((data[5].ToString().Equals("True")) && (code_call_state == true)) 
				{
					Debug.Log("data0: " + data[1]);
					Debug.Log("data0: " + data[2]);
					Debug.Log("data0: " + data[3]);
					// 인증번호 가입 처리
					C2G_RequestSMSAuthcode Packet = new C2G_RequestSMSAuthcode();
					Packet.player_name = data[1].ToString();
					Packet.phone_number = data[3].ToString();
					Packet.birth_date = data[2].ToString();
					Network.Instance.SendPacket(Packet);
					
					// The cooldown starts when the packet is sent, before any reply arrives.
					// OnRequestSMSAuthcodeAck ends it early on a nonzero return code.
					btn_verificationcode_state = true;
					code_call_state = false;
					Invoke("CodeCallTimer", 30f);
					AlertData alertData = new AlertData("", GlobalData.GetString(StringDataEnum.POPUPTEXT.CODECALLSUCCESS),GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
					GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);
				}
				else
				{
					AlertData alertData = new AlertData("", GlobalData.GetString(StringDataEnum.POPUPTEXT.SIGNUPCONSENTALERT),GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
					GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);
				}
				break;
			case 1 :
				m_PopupOnSignUpConsent.Close();
				break;
			case 2 : 
				// 인증번호 검사 처리
				if((data[0].ToString().Equals("True")) && (btn_verificationcode_state == true))
				{
					C2G_RequestRegistConfirm Packet = new C2G_RequestRegistConfirm();
					Packet.phone_number = data[3].ToString();
					Packet.auth_number = data[4].ToString();
					Network.Instance.SendPacket(Packet);
				}
				else
				{
					AlertData alertData = new AlertData("", GlobalData.GetString(StringDataEnum.POPUPTEXT.SIGNUPCONSENTALERT),GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
					GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);	
				}
				break;
		}
	}
	
	/// <summary>
	/// CancelInvoke with no argument cancels every pending Invoke on this component. Calling this
	/// from the ack handler therefore also stops the 30-second timer.
	/// </summary>
	void CodeCallTimer()
	{
		code_call_state = true;
		CancelInvoke();
	}
		
	
	/// <summary>
	/// Button 0 cancels. Any other button first copies the name and password into GlobalData, even
	/// when data[0] is false. It then either reopens the sign-up popup with a mismatch alert or
	/// moves on to email verification.
	/// </summary>
	void OnSignUp(int btnIndex, PopupControl.Kind type, params object[] data)
	{
		switch(btnIndex)
		{
			case 0 : break;
			default : 
				
				GlobalData.Instance.UserName = data[1].ToString();
				GlobalData.Instance.Password = data[2].ToString();
				
				if( (bool)data[0] == false )
				{
					GUI_Main.Instance.PopupWithData( PopupControl.Kind.SignUp, OnSignUp );
					AlertData alertData = new AlertData("", GlobalData.GetString(StringDataEnum.POPUPTEXT.MISMATCH_LOGIN_INFO),GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
					GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);
					
				}
				else
				{
					GUI_Main.Instance.PopupWithData( PopupControl.Kind.EmailVerify, OnEmailVerify );
				}
				break;
		}
	}

	/// <summary>
	/// A valid email only advances when account_flag is 9. In that case it is stored in GlobalData
	/// for the registration packet and the check popup opens. With any other flag, a valid entry
	/// ends the chain here. An invalid entry reopens this popup under a mismatch alert.
	/// </summary>
	void OnEmailVerify(int btnIndex, PopupControl.Kind type, params object[] data)
	{
		if(btnIndex == 0)		return;
		
		if((bool)data[0])
		{
			if(NetworkData.Instance.account_flag == 9)
			{
				m_UserEmail			= data[1].ToString();
				GlobalData.Instance.Email = data[1].ToString();
				GUI_Main.Instance.PopupWithData( PopupControl.Kind.SignUp_Check, OnClickedSignUpCheck );
			}
		}
		else
		{
			GUI_Main.Instance.PopupWithData( PopupControl.Kind.EmailVerify, OnEmailVerify );
			AlertData alertData = new AlertData("", GlobalData.GetString(StringDataEnum.POPUPTEXT.MISMATCH_MAIL_INFO),GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
			GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);

		}
	}


	#endregion
	
	#region Func
	/// <summary>
	/// Only flag 3 shows the class row. Any other flag hides the icon and name and returns. For
	/// flag 3, the method sets the email and upgrade-button visibility again, then loads the icon
	/// for UserLevel.
	/// </summary>
	void UpdateClassInfo()
	{	
		if( NetworkData.Instance.account_flag != 3) 
		{
			m_ClassIcon.gameObject.SetActiveRecursively(false);
			m_ClassNameFiled.gameObject.SetActiveRecursively(false);
			return;
		}
		m_ChangeFormalUser.gameObject.SetActiveRecursively(false);
		m_objEmailField.SetActiveRecursively(true);
		m_objEmailLabel.SetActiveRecursively(true);
		
		GUI_Base.LevelLoad( NetworkData.Instance.UserLevel, m_ClassIcon );

		m_ClassText.SetText(NetworkData.Instance.UserLevelName);
	}
	#endregion
	#region Packet Handler
	/// <summary>
	/// Return code 0 shows the completion alert, whose button leads to OnClickedSignUpComplete.
	/// Each other listed code shows its own alert, except 50105 and 50109, which share the
	/// duplicate-nickname alert. Input blocked in OnClickedSignUpCheck is released afterwards for
	/// every code, including codes without a case.
	/// </summary>
	void OnRequestAccountRegistAck( G2C_RequestAccountRegistAck _Packet )
	{
		switch( _Packet.return_code )
		{
		case 0 : GUI_Main.Instance.Popup( AlertData.AlertType.SIGNUP_COMPLETE, OnClickedSignUpComplete ); break;
		case 203 : GUI_Main.Instance.Popup( AlertData.AlertType.NICKNAME_VALID_LENGTH, null ); break;
		case 204 : GUI_Main.Instance.Popup( AlertData.AlertType.NICKNAME_VALID_CHARACTER, null ); break;
		case 304 : GUI_Main.Instance.Popup( AlertData.AlertType.AlreadyExistsEmail, null ); break;
		case 303 : GUI_Main.Instance.Popup( AlertData.AlertType.NICKNAME_VALID_DUPLICATE, null ); break;

		//잘못된 이메일 형식(로컬)
		case 50104 :
			GUI_Main.Instance.Popup( PopupControl.Kind.Alert, Vector3.zero, null, new AlertData( "", GlobalData.GetString( StringDataEnum.POPUPTEXT.MISMATCH_MAIL_INFO ), GlobalData.GetString( StringDataEnum.UITEXT.OKTEXT ) ) ); break;
		case 50105 :
		case 50109 :
			GUI_Main.Instance.Popup( AlertData.AlertType.NICKNAME_VALID_DUPLICATE, null ); break;
		}
		GUI_Main.Instance.BlockInput( false, false );
	}
	#endregion
		

	void OnRequestSMSAuthcodeAck( G2C_RequestSMSAuthcodeAck _Packet )
	{
		Debug.Log(" OnRequestSMSAuthcodeAck() :    " + _Packet);
		Debug.Log(" TEST OnRequestSMSAuthcodeAck() :    " + _Packet.return_code);
		
		// A refused request lifts the cooldown at once, since no code is on its way.
		if( _Packet.return_code != 0 )
		{
			CodeCallTimer();
			AlertData alertData = new AlertData("", GlobalData.GetString(StringDataEnum.POPUPTEXT.CODECALLERROR_B),GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
			GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);
		}
	}
	
	/// <summary>
	/// On 0, the sign-up popup opens and the consent popup is closed. Codes 99001 and 99002 show
	/// separate alerts. Other codes are ignored.
	/// </summary>
	void OnRequestRegistConfirmAck( G2C_RequestRegistConfirmAck _Packet )
	{
		Debug.Log(" OnRequestRegistConfirmAck() :    " + _Packet);
		Debug.Log(" TEST OnRequestRegistConfirmAck() :    " + _Packet.return_code);
		
		switch( _Packet.return_code )
		{
			case 0 : 
				GUI_Main.Instance.PopupWithData( PopupControl.Kind.SignUp, OnSignUp );
				m_PopupOnSignUpConsent.Close();
				break;
			case 99002:
				
				AlertData alertData = new AlertData("", GlobalData.GetString(StringDataEnum.POPUPTEXT.CODECALLERROR_B),GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
				GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData);
				break;
			case 99001:
				AlertData alertData_A = new AlertData("", GlobalData.GetString(StringDataEnum.POPUPTEXT.CODECALLERROR_A),GlobalData.GetString(StringDataEnum.UITEXT.OKTEXT));
				GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, null, alertData_A);
				break;
		}
	} 

	/// <summary>
	/// Unlike OnTouchedLogout, this keeps UserName and Email and sets the login type to FormalLogin
	/// before disconnecting and returning to the title screen.
	/// </summary>
	void OnClickedSignUpComplete( int btnIndex, PopupControl.Kind type )
	{
		Debug.Log("OnClickedSignUpComplete");

		// 회원 가입 축하 한다.
		GlobalData.Instance.WasLogin = false;
		GlobalData.Instance.TryFormal = false;
		GlobalData.Instance.Password = string.Empty;
		GlobalData.Instance.bIsLogOut = true;
		GlobalData.Instance.CurrentLoginType = GlobalEnum.LoginType.FormalLogin;
		Network.Instance.DisconnectTo( MNS.ServerType.GAME );
		GUI_Main.Instance.ActiveGUI( GlobalEnum.GUIType.Title, false );
	}

	/// <summary>
	/// Button 0 steps back to the sign-up popup. Button 1 sends the registration only when data[0]
	/// is the string Checked; otherwise it shows an alert whose handler reopens this popup.
	/// </summary>
	void OnClickedSignUpCheck( int btnIndex, PopupControl.Kind type, params object[] data )
	{
		switch( btnIndex )
		{
			case 0 : GUI_Main.Instance.PopupWithData( PopupControl.Kind.SignUp, OnSignUp ); break;
			case 1 :
				// 이메일 확인
				if( (string)data[0] != "Checked" )
				{
					Debug.Log("GUI_Main.Instance.Popup( AlertData.AlertType.SIGNUP_CHECK, OnClickedSignUpCheck );");
					GUI_Main.Instance.Popup( AlertData.AlertType.SIGNUP_CHECK, OnClickedSignUpCheckAlert );
				}
				else
				{
					// 회원 가입 요청	
					GUI_Main.Instance.BlockInput( true, true );
					// Input was just blocked and stays blocked until OnRequestAccountRegistAck
					// handles the reply. The packet fields come from GlobalData, which OnSignUp
					// and OnEmailVerify filled in.
					C2G_RequestAccountRegist Packet = new C2G_RequestAccountRegist();
					Packet.user_email = GlobalData.Instance.Email;
					Packet.user_id = GlobalData.Instance.UserName;
					Packet.user_pw = GlobalData.Instance.Password;
					
					Network.Instance.SendPacket( Packet );
				}
				break;
		}
	}
	
	void OnClickedSignUpCheckAlert( int btnIndex, PopupControl.Kind type )
	{
		GUI_Main.Instance.PopupWithData( PopupControl.Kind.SignUp_Check, OnClickedSignUpCheck );
	}
	
	/// <summary>
	/// Runs the base movement, then shows the version label and sets it from Network.GAME_VERSION
	/// on every call.
	/// </summary>
	public void ScreenInOut( bool screenIn, bool bLeft, delegateAnimationEnd animEndHandler )
	{
		base.ScreenInOut(screenIn, bLeft, animEndHandler);

		m_Gameversion.gameObject.SetActiveRecursively(true);
		m_Gameversion.SetText(Network.GAME_VERSION.ToString());
	}
}
