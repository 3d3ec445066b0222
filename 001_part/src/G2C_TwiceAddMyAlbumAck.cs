/*
 * Reply for TwiceAddMyAlbumAck: new and previous album indices, album title, result_gem and a
 * return code.
 */
using MNS;
[Packet(PID_G2C.TwiceAddMyAlbumAck, PacketLogType.Normal)]
public class G2C_TwiceAddMyAlbumAck 
{
	public int new_myalbum_idx;
		public int pre_album_idx;
		public string myalbum_title;
		public long result_gem;
	public int return_code;

    
};
