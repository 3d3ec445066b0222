/*
 * Collects a name, birthday, cellphone number and verification code through four text fields. Each
 * field has a label that shows either the typed value or a hint string. All four fields share the
 * same input handlers. When any input view closes, every value is read back, every label is
 * refreshed and every field is closed. getParams reports validity and the stored strings to the
 * caller.
 */
using UnityEngine;

public class PopupSignUpConsent : PopupBase
{
	//UI
	public TextFieldControl m_textfield_name;
	public TextFieldControl m_textfield_birthday;
	public TextFieldControl m_textfield_cellphonenumber;
	public TextFieldControl m_textfield_verificationcode;
	public FT_Text	m_text_name;
	public FT_Text	m_text_birthday;
	public FT_Text	m_text_cellphonenumber;
	public FT_Text	m_text_verificationcode;
	
	private string	m_strName				= string.Empty;
	private string	m_strBirthday			= string.Empty;
	private string	m_strCellphonenumber	= string.Empty;
	private string	m_strVerificationcode	= string.Empty;

	//func
	public override object[] getParams()
	{
		// Layout: [0] is true only if all four fields are valid, and [1] to [4] are the stored
		// strings in field order. [5] is the same check as [0] without the verification code, so
		// it lets a caller tell whether only the code is missing.
		return new object[] { m_textfield_name.isValid() && m_textfield_birthday.isValid() && m_textfield_cellphonenumber.isValid() && m_textfield_verificationcode.isValid(),
							  m_strName,
							  m_strBirthday,
							  m_strCellphonenumber,
							  m_strVerificationcode,
							  m_textfield_name.isValid() && m_textfield_birthday.isValid() && m_textfield_cellphonenumber.isValid() };
	}

	private void HideWord( ref string _strTrans, string _strOri )
	{
		for(int i= _strOri.Length, j = 0; j < i; ++j)
		{
			_strTrans += "*";
		}
	}

	private string GetWord( string _strWord, StringDataEnum.UITEXT _eID )
	{
		// Only the empty string triggers the lookup. A null word is returned as is. For example,
		// "" with TEXTFIELD_NAME_VALID_TYPE yields that hint text.
		if( _strWord != string.Empty )
		{
			return _strWord;
		}
		_strWord = GlobalData.GetString(_eID);
		return _strWord;
	}
	
	protected override void DoStart()
	{
		base.DoStart();

		m_textfield_name.Init(OnInputShowHandler, OnInputHandler);
		m_textfield_birthday.Init(OnInputShowHandler, OnInputHandler);
		m_textfield_cellphonenumber.Init(OnInputShowHandler, OnInputHandler);
		m_textfield_verificationcode.Init(OnInputShowHandler, OnInputHandler);

		// Passing string.Empty forces GetWord to return each field's hint text, so the labels
		// start as prompts.
		m_text_name.SetText(GetWord(string.Empty, StringDataEnum.UITEXT.TEXTFIELD_NAME_VALID_TYPE));
		m_text_birthday.SetText(GetWord(string.Empty, StringDataEnum.UITEXT.TEXTFIELD_BIRTHDAY_VALID_TYPE));
		m_text_cellphonenumber.SetText(GetWord(string.Empty, StringDataEnum.UITEXT.TEXTFIELD_CELLPHONENUMBER_VALID_TYPE));
		m_text_verificationcode.SetText(GetWord(string.Empty, StringDataEnum.UITEXT.TEXTFIELD_VERIFICATIONCODE_VALID_TYPE));
	}

	private void OnInputShowHandler( bool bShow, bool isCanceled )
	{
		// Closing any one field's input view refreshes all four values, because the handler is
		// shared.
		if( bShow == false )
		{
			m_strName = m_textfield_name.GetText();
			m_text_name.SetText(GetWord(m_strName, StringDataEnum.UITEXT.TEXTFIELD_NAME_VALID_TYPE));

			m_strBirthday = m_textfield_birthday.GetText();
			m_text_birthday.SetText(GetWord(m_strBirthday, StringDataEnum.UITEXT.TEXTFIELD_BIRTHDAY_VALID_TYPE));

			m_strCellphonenumber = m_textfield_cellphonenumber.GetText();
			m_text_cellphonenumber.SetText(GetWord(m_strCellphonenumber, StringDataEnum.UITEXT.TEXTFIELD_CELLPHONENUMBER_VALID_TYPE));

			m_strVerificationcode = m_textfield_verificationcode.GetText();
			m_text_verificationcode.SetText(GetWord(m_strVerificationcode, StringDataEnum.UITEXT.TEXTFIELD_VERIFICATIONCODE_VALID_TYPE));

			m_textfield_name.Close();
			m_textfield_birthday.Close();
			m_textfield_cellphonenumber.Close();
			m_textfield_verificationcode.Close();
		}
	}

	private void OnInputHandler( string inputText )
	{

	}


}
