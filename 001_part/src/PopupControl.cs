/// <summary>
/// The kinds of lobby popup and the callbacks that report which of a popup's buttons was pressed
/// (index 1 is the second, confirming button).
/// </summary>
public class PopupControl
{
	public enum Kind
	{
		Alert,
		SignUp,
		EmailVerify,
		SignUp_Check,
		PurchaseAlert,
		InduceFormal,
		SignUpConsent,
		PurchaseSelect,
		PurchaseMusic,
		Join,
		EditUserName,
		ClassUp_Reward,
		ClassUp_Reward_NoItem,
		ClassUp_Alert_Lader,
		ChipAdivce,
		SpeedSetting,
	}

	public delegate void delegatePopupNotify( int btnIndex, Kind kind );
	public delegate void delegatePopupNotifyWithData( int btnIndex, Kind kind, params object[] data );
}
