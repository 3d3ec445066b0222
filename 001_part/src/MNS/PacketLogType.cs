namespace MNS
{
	/// <summary>
	/// How much of a packet the library logs: Normal and Info log the packet's name, Level3 and
	/// DontLog (payments, ads) log nothing. A payload is never logged.
	/// </summary>
	public enum PacketLogType
	{
		Normal,
		Info,
		Level3,
		DontLog,
	}
}
