/// <summary>
/// The store build of the application. The value is sent to the login server.
/// </summary>
public enum ApplicationIdentifier {
	Pantech = 0,
	Tstore,
	OllehMarket,
	GooglePlay,
	LGUPlus,
	OuterLocal,
	com_cyrotix_o2jamu,
}
