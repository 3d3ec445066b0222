namespace MNS
{
	/// <summary>
	/// What CheckEmptyHandler does about a packet id without a handler: Warning logs it.
	/// </summary>
	public enum CheckEmptyHandlerType
	{
		Warning,
	}
}
