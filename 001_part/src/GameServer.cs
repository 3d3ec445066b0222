using UnityEngine;
using MNS;

public class GameServer : PassedConnector
{
    public GameServer(string xml) : base(xml, false, "GameConnector", "ObroRelU", new PacketHandlerManager<GameServer>(typeof(PID_G2C)), typeof(PID_C2G))
    { }

    /// <summary>
    /// True from the start-cost check until the play's result is acknowledged.
    /// </summary>
    public bool bPlayState;

    /// <summary>
    /// Registers a handler for one packet type on this connector's handler manager.
    /// </summary>
    public void AddHandler<PT>(_PacketHandler<GameServer, PT> handler)
    {
        (m_PacketHandlerManager as PacketHandlerManager<GameServer>).AddHandler(handler);
    }

    /// <summary>
    /// Registers a packet type with no handling.
    /// </summary>
    public void AddDummyHandler<PT>()
    {
        (m_PacketHandlerManager as PacketHandlerManager<GameServer>).AddDummyHandler<PT>();
    }
}
