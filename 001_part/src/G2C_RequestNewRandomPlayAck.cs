/*
 * Reply for RequestNewRandomPlayAck: album and music indices and asset strings, title, artist
 * name, cash cost, music key and a byte music level.
 */
using MNS;

[Packet(PID_G2C.RequestNewRandomPlayAck)]
public class G2C_RequestNewRandomPlayAck 
{
	public int album_idx;
	public int music_idx;
	public string album_asset_idx;
	public string music_asset_idx;
	public string title;
	public string music_artist_name;
	public int purchase_cash_cost;
	public string music_key;
	public byte music_level;
};
