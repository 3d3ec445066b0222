using UnityEngine;

/// <summary>
/// Content of the sign-up popups (Join, SignUp, EmailVerify): text fields typed on the device
/// keyboard, each checked by its TextfieldValidChecker when the keyboard closes, and the buttons of
/// PopupBase. getParams gives [all fields valid, each field's text], e.g. [valid, id, password,
/// confirm] for SignUp and [valid, e-mail] for EmailVerify.
/// </summary>
public class PopupSignUp : PopupBase
{
	public TextFieldControl[]	m_Fields;

	public override void Init( delegateOnClicked handler )
	{
		base.Init( handler );
		foreach( TextFieldControl field in m_Fields )
			field.Init( OnInputShowHandler, null );
	}

	public override object[] getParams()
	{
		object[] param = new object[ m_Fields.Length + 1 ];
		bool valid = true;
		for( int i = 0; i < m_Fields.Length; ++i )
		{
			valid = valid && m_Fields[ i ].isValid();
			param[ i + 1 ] = m_Fields[ i ].GetText();
		}
		param[ 0 ] = valid;
		return param;
	}

	/// <summary>
	/// Every field is checked again, so a confirm field follows a new password.
	/// </summary>
	void OnInputShowHandler( bool bShow, bool isCanceled )
	{
		if( bShow == false )
		{
			foreach( TextFieldControl field in m_Fields )
				field.Close();
		}
	}
}
