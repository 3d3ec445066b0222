/*
 * Reply for RequestRandomPlayAck: album and music indices and asset strings, title, artist name,
 * cash cost and music key.
 */
using MNS;

[Packet(PID_G2C.RequestRandomPlayAck)]
public class G2C_RequestRandomPlayAck 
{
	public int album_idx;
	public int music_idx;
	public string album_asset_idx;
	public string music_asset_idx;
	public string title;
	public string music_artist_name;
	public int purchase_cash_cost;
	public string music_key;
};
