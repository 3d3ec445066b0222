/// <summary>
/// Texts of an alert popup: a title, two lines and up to two button labels. An AlertType names a
/// prepared alert whose first line is the AlertMsg text of the same name.
/// </summary>
public class AlertData
{
	public enum AlertType
	{
		ALREADY_USE_DEVICE			= (int)StringDataEnum.AlertMsg.ALREADY_USE_DEVICE,
		NICKNAME_VALID_DUPLICATE	= (int)StringDataEnum.AlertMsg.NICKNAME_VALID_DUPLICATE,
		NICKNAME_VALID_LENGTH		= (int)StringDataEnum.AlertMsg.NICKNAME_VALID_LENGTH,
		NICKNAME_VALID_CHARACTER	= (int)StringDataEnum.AlertMsg.NICKNAME_VALID_CHARACTER,
		LOGIN_DUPLICATION			= (int)StringDataEnum.AlertMsg.LOGIN_DUPLICATION,
		AlreadyExistsEmail			= (int)StringDataEnum.AlertMsg.AlreadyExistsEmail,
		FIRST_LOGIN_REWARD			= (int)StringDataEnum.AlertMsg.FIRST_LOGIN_REWARD,
		SIGNUP_CHECK				= (int)StringDataEnum.AlertMsg.SIGNUP_CHECK,
		SIGNUP_COMPLETE				= (int)StringDataEnum.AlertMsg.SIGNUP_COMPLETE,
	}

	public string Title			= string.Empty;
	public string Text1			= string.Empty;
	public string Text2			= string.Empty;
	public string ButtonText	= string.Empty;
	public string ButtonText2	= string.Empty;

	public AlertData( string title, string text1, string buttonText )
	{
		Title = title;
		Text1 = text1;
		ButtonText = buttonText;
	}

	public AlertData( AlertType type )
	{
		Title = GlobalData.GetString( StringDataEnum.UITEXT.ALERT );
		Text1 = GlobalData.GetString( (StringDataEnum.AlertMsg)type );
		ButtonText = GlobalData.GetString( StringDataEnum.UITEXT.OK );
	}
}
