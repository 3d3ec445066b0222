namespace MNS
{
	/// <summary>
	/// The servers a client talks to. LOGIN and GAME (also written Game) are short names of the
	/// login and game servers.
	/// </summary>
	public enum ServerType
	{
		LOGIN_SERVER,
		GAME_SERVER,
		Billing,

		LOGIN = LOGIN_SERVER,
		GAME = GAME_SERVER,
		Game = GAME_SERVER,
	}
}
