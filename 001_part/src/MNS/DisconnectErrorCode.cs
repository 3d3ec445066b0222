namespace MNS
{
	/// <summary>
	/// Why a session ended, as the servers send it when they close a session and as the library
	/// reports a lost channel or a ping timeout. The values stay clear of the game's own codes
	/// (-103 to -10, 113, 90001 to 90004).
	/// </summary>
	public enum DisconnectErrorCode
	{
		ChannelDisconnected = 1001,
		ChannelNotActivated = 1002,
		LoginDuplication = 1003,

		MemberShipError = 1101,
		MemberShipDebuff = 1102,
		MemberShipNotFound = 1103,
		MemberShipNoSavePlay = 1104,
		MemberShipIdle = 1105,
		MemberShipOutGame = 1106,
		MemberShipBreak = 1107,

		MemberClubError = 1201,
		MemberClubDebuff = 1202,
		MemberClubNotFound = 1203,
		MemberClubNoSavePlay = 1204,
		MemberClubIdle = 1205,
		MemberClubOutGame = 1206,
		MemberClubBreak = 1207,

		PLA_INVALID_USER = 1301,
		PLA_EXPIRED_USER_SESSION = 1302,
		MemberBLEError = 1303,

		SmashImpossible = 1401,
		SmashTimeSync = 1402,
		SmashServerError = 1403,

		ServerDown = 1501,
		ServerBusy = 1502,
		ServerUpdating = 1503,
		NetworkTimeout = 1504,
		VersionCheckError = 1505,
	}
}
