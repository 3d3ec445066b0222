/*
 * Validates a string against a ValidType rule and shows the result by switching the Valid and
 * Invalid sprites on or off; isValid later reads that state back. Check sends each type to its own
 * rule. ConfirmPassword compares against the text of a second FT_Text, target, which must itself
 * pass the password rule.
 */
using UnityEngine;
using System;
using System.Text;
using System.Text.RegularExpressions;

public class TextfieldValidChecker : MonoBehaviour
{	
	public SimpleSprite Valid;
	public SimpleSprite Invalid;
	
	/// <summary>
	/// Holds the text that ConfirmPassword must match exactly.
	/// </summary>
	public FT_Text target; // Comparison
	
	public enum ValidType
	{
		None = 0,
		ID = 1,
		Password = 2,
		ConfirmPassword = 3,
		Email = 4,
		Elas=5,
		Number= 6,
		
	}
	
	char[] emailSplit = new char[]{'@'};
	
	// Valid return
	public bool isValid()
	{
		return Valid.gameObject.active;
	}
	public void Check(ValidType checkType, ref string str)
	{
		// No branch handles None, so it stays false and the Invalid sprite is shown.
		bool isValid = false;
		
		if(checkType == ValidType.ID)
		{
			isValid = IDCheck(ref str);
		}
		else if(checkType == ValidType.Password)
		{
			isValid = PasswordCheck(ref str);
		}
		else if(checkType == ValidType.Email)
		{
			isValid = EmailCheck(ref str);
		}
		else if(checkType == ValidType.ConfirmPassword)
		{
			isValid = ConfirmPasswordCheck(ref str);
		}
		else if(checkType == ValidType.Elas)
		{
			isValid = ElasCheck(ref str);
		}
		else if(checkType == ValidType.Number)
		{
			isValid = NumberCheck(ref str);
		}
		
		
		Valid.gameObject.active = isValid;
		Invalid.gameObject.active = !isValid;
	}
	
	public static bool IsAlphabetOrNum(ref string str)
	{
		// Null or empty input is rejected before the string is round-tripped through UTF-8 bytes,
		// logged and tested against the regex.
		if (string.IsNullOrEmpty(str))
			return false;
		
		Regex alphabetNumRegex= new Regex(@"^[a-zA-Z0-9]");
		
		
		// UTF8 encoding.
		byte[] utf8bytes = PBX_Text.StringToUTF8ByteArray(str);	 
		Encoding enc8 = Encoding.UTF8;
		string _UTF8String = enc8.GetString(utf8bytes);
		Debug.Log ("Check :" + _UTF8String);
		
		
		if (alphabetNumRegex.IsMatch(_UTF8String))
			return true;
		
		return false;
	}
	//alphabeta+num  4~12
	bool IDCheck(ref string str)
	{
		// Alphanumeric mixed 4 ~ 12
		if(str.Length >3 && str.Length <=12)
		{
			for (int i = 0; i<str.Length; i++)
			{
				if((str[i] >= 0x30 && str[i] < 0x3A) ||
					(str[i] >= 0x41 && str[i] < 0x5B) ||
					(str[i] >= 0x61 && str[i] < 0x7B))
				{
					
				}else
				{
					return false;
				}
			}
		}else
		{
			return false;
		}
			
		
		
		return true;
	}
	
	// 비밀번호(4 ~ 12자)
	bool PasswordCheck(ref string str)
	{
		// Only length is tested: "abc" fails, "abcd" passes and any 13-character string fails.
		if(str.Length < 4 || str.Length > 12)
		{
			return false;	
		}
		
		return true;
	}
	
	// 비밀번호 확인
	bool ConfirmPasswordCheck(ref string str)
	{
		if( target == null  )
			return false;
		
		// The target text must pass the password rule, so two matching 3-character entries still
		// fail.
		if( !PasswordCheck( ref target.m_SettedText ))
			return false;
		
		return str == target.m_SettedText;
	}
	
	bool EmailCheck(ref string str)
	{
		string[] parts = str.Split(emailSplit);
		
		if(parts.Length <2)
		{
			return false;
		}
		
		if( !str.Contains(".") )
		{
			return false;	
		}
		
		return true;
	}
	
	bool ElasCheck( ref string str)
	{
		// Any non-empty string passes.
		if( str == null || str.Length < 1)
		{
			return false;
		}	
		
		return true;
	}
		
	// Digit only 
	bool NumberCheck( ref string str)
	{
		// Counts characters outside 0x30–0x39 (ASCII digits); the result is true only when the
		// string is non-empty and the count is zero, so "123" passes while "12a" and "" fail.
		int FalseCnt =0;
		
		if( str.Length> 0)
		{
			char[] chars = new char[str.Length];
			chars = str.ToCharArray();
			
			Debug.Log("Number : " + str  +" ::::Length :::" + str.Length);
			
			for( int i=0; i < str.Length; i++)
			{
	
				
				if( chars[i]< 0x3A && chars[i] >=0x30 )				
				{
					
				}
				else
				{
					FalseCnt++;	
				}
			}
		}
		
		
		if( str.Length> 0 && FalseCnt==0)
		{
			return true;
		}
					
		return false;
	}
}
