using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// My info against the server stand-in: a guest signs up through the consent, the SMS code and the
// sign-up popups, then logs in with the new id.
public class MyInfoTests : System.IDisposable
{
	readonly Servers m_Servers = NetworkRig.StartServers();

	public void Dispose()
	{
		NetworkRig.DropNetwork();
		m_Servers.Dispose();
	}

	// A tap on the field, then the device keyboard's text.
	static void Type(string field, string text)
	{
		Frames.Tap(field);
		GameObject.Find("SOLVETRA_Keyboard").SendMessage("TriggerKeyboardInput", text);
		GameObject.Find("SOLVETRA_Keyboard").SendMessage("TriggerKeyboardShow", "false|false");
	}

	// The open alert's text, once it has started.
	static string AlertText()
	{
		EngineHost.Frame();
		return GameObject.Find("Popup_Alert").GetComponent<Popup_Alert>().m_Text1.m_SettedText;
	}

	[Fact]
	public void AGuestSignsUpWithTheSmsCodeAndLogsInWithTheNewId()
	{
		NetworkRig.GuestAtHome(m_Servers);
		Frames.Tap("Home/MyInfo");
		Assert.True(Frames.RunUntil(() => Frames.Active("m_AccountProfile/m_ChangeFormalUser"), 1f));
		Assert.Equal("CHANGE_FORMAL_USER", GameObject.Find("m_AccountProfile/m_textUserStateChange").GetComponent<FT_Text>().m_SettedText);

		// The consent: the code is asked for the phone number, and a wrong one is refused.
		Frames.Tap("m_AccountProfile/m_ChangeFormalUser");
		EngineHost.Frame();
		Frames.Tap("Popup_Join/m_Buttons[1]");
		EngineHost.Frame();
		Frames.Tap("Popup_Alert/m_Button1");
		Type("Popup_SignUpConsent/m_textfield_name", "Hong");
		Type("Popup_SignUpConsent/m_textfield_birthday", "19900101");
		Type("Popup_SignUpConsent/m_textfield_cellphonenumber", "01012345678");
		Frames.Tap("Popup_SignUpConsent/m_Buttons[0]");
		EngineHost.Frame();
		Frames.Tap("Popup_Alert/m_Button1");
		// Had the server refused the request, its alert shows and a new request is taken at once.
		Assert.True(NetworkRig.Run(() => { lock (m_Servers.State) return m_Servers.State.Players.users.Last().sms_codes.Remove("01012345678"); }, true));
		NetworkHandler.Instance.Trigger_G2C_Event(new G2C_RequestSMSAuthcodeAck { return_code = 1 });
		Assert.Equal("CODECALLERROR_B", AlertText());
		Frames.Tap("Popup_Alert/m_Button1");
		Frames.Tap("Popup_SignUpConsent/m_Buttons[0]");
		Assert.Equal("CODECALLSUCCESS", AlertText());
		Frames.Tap("Popup_Alert/m_Button1");
		string code;
		Assert.True(NetworkRig.Run(() => { lock (m_Servers.State) return m_Servers.State.Players.users.Last().sms_codes.ContainsKey("01012345678"); }, true));
		lock (m_Servers.State) code = m_Servers.State.Players.users.Last().sms_codes["01012345678"];
		Type("Popup_SignUpConsent/m_textfield_verificationcode", code == "1111" ? "2222" : "1111");
		Frames.Tap("Popup_SignUpConsent/m_Buttons[2]");
		Assert.True(NetworkRig.Run(() => Frames.Active("Popup_Alert"), true));
		Assert.Equal("CODECALLERROR_A", AlertText());
		Frames.Tap("Popup_Alert/m_Button1");
		Type("Popup_SignUpConsent/m_textfield_verificationcode", code);
		Frames.Tap("Popup_SignUpConsent/m_Buttons[2]");
		Assert.True(NetworkRig.Run(() => Frames.Active("GUI_Main/Popup_SignUp"), true));
		Assert.False(Frames.Active("Popup_SignUpConsent"));
		EngineHost.Frame();

		// The sign-up: an empty confirm field is refused, then the id, the e-mail and the check.
		Type("Popup_SignUp/m_Fields[0]", "newuser1");
		Type("Popup_SignUp/m_Fields[1]", "pass1234");
		Frames.Tap("Popup_SignUp/m_Buttons[1]");
		Assert.Equal("MISMATCH_LOGIN_INFO", AlertText());
		Frames.Tap("Popup_Alert/m_Button1");
		Type("Popup_SignUp/m_Fields[0]", "newuser1");
		Type("Popup_SignUp/m_Fields[1]", "pass1234");
		Type("Popup_SignUp/m_Fields[2]", "pass1234");
		Frames.Tap("Popup_SignUp/m_Buttons[1]");
		EngineHost.Frame();
		Type("Popup_EmailVerify/m_Fields[0]", "new@example.com");
		Frames.Tap("Popup_EmailVerify/m_Buttons[1]");
		EngineHost.Frame();
		Frames.Tap("Popup_SignUp_Check/m_Check");
		Frames.Tap("Popup_SignUp_Check/m_Buttons[1]");
		Assert.True(NetworkRig.Run(() => Frames.Active("Popup_Alert"), true));
		Assert.Equal("SIGNUP_COMPLETE", AlertText());
		Frames.Tap("Popup_Alert/m_Button1");
		Assert.True(Frames.RunUntil(() => Frames.Active("GUI_Main/Title"), 1f));

		// The Title keeps the new id; its password logs in as a formal user.
		Type("Title/m_PasswordField", "pass1234");
		Frames.Tap("Title/m_LoginButton");
		Assert.True(NetworkRig.Run(() => Frames.Active("GUI_Main/Home"), true));
		Assert.Equal("newuser1", NetworkData.Instance.UserNickname);
		Assert.Equal("new@example.com", NetworkData.Instance.eMail);
	}

	[Theory]
	[InlineData(TextfieldValidChecker.ValidType.ID, "abc1", true)]
	[InlineData(TextfieldValidChecker.ValidType.ID, "abc", false)]
	[InlineData(TextfieldValidChecker.ValidType.ID, "abc_12", false)]
	[InlineData(TextfieldValidChecker.ValidType.Password, "pass", true)]
	[InlineData(TextfieldValidChecker.ValidType.Password, "1234567890123", false)]
	[InlineData(TextfieldValidChecker.ValidType.ConfirmPassword, "pass1234", true)]
	[InlineData(TextfieldValidChecker.ValidType.ConfirmPassword, "pass123", false)]
	[InlineData(TextfieldValidChecker.ValidType.Email, "a@b.com", true)]
	[InlineData(TextfieldValidChecker.ValidType.Email, "a@bcom", false)]
	[InlineData(TextfieldValidChecker.ValidType.Elas, "x", true)]
	[InlineData(TextfieldValidChecker.ValidType.Elas, "", false)]
	[InlineData(TextfieldValidChecker.ValidType.Number, "0101", true)]
	[InlineData(TextfieldValidChecker.ValidType.Number, "7", true)]
	[InlineData(TextfieldValidChecker.ValidType.Number, "01a1", false)]
	[InlineData(TextfieldValidChecker.ValidType.None, "anything", false)]
	public void EachFieldKindHasItsRule(TextfieldValidChecker.ValidType type, string text, bool valid)
	{
		EngineHost.Reset();
		TextfieldValidChecker checker = new GameObject("checker").AddComponent<TextfieldValidChecker>();
		checker.Valid = new GameObject("Valid").AddComponent<SimpleSprite>();
		checker.Invalid = new GameObject("Invalid").AddComponent<SimpleSprite>();
		checker.target = new GameObject("target").AddComponent<FT_Text>();
		checker.target.SetText("pass1234");

		checker.Check(type, ref text);
		Assert.Equal(valid, checker.isValid());
		Assert.Equal(!valid, checker.Invalid.gameObject.active);
	}
}
