namespace MNS
{
	/// <summary>
	/// The servers a client talks to.
	/// </summary>
	public enum ServerType
	{
		LOGIN,
		GAME,
		Billing,
	}
}
