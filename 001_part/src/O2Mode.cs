/// <summary>
/// One difficulty of a chart: its tracks, indexed by channel.
/// </summary>
public class O2Mode
{
	public O2TrackInfo[] trackInfo = new O2TrackInfo[0];
}
