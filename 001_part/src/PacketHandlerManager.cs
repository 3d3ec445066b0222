/*
 * Defines two packet handler managers, each pairing a connector type with a packet ID type passed
 * to the base constructor.
 */
using MNS;

internal class G2C_PacketHandlerManager : PacketHandlerManager<PassedConnector> {
	public G2C_PacketHandlerManager() : base(typeof(PID_G2C)) {
	}
}

internal class L2C_PacketHandlerManager : PacketHandlerManager<VersionedConnector> {
	public L2C_PacketHandlerManager() : base(typeof(PID_L2C)) {
	}
}
