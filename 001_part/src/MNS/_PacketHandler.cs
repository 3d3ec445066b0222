namespace MNS
{
	/// <summary>
	/// A packet handler: the session it came on and the packet.
	/// </summary>
	public delegate void _PacketHandler<S, P>( S session, P packet );
}
