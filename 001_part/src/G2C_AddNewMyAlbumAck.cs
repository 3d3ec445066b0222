/*
 * Reply for AddNewMyAlbumAck: previous and new album indices, the new title, result_gem and a
 * return code.
 */
using MNS;
[Packet(PID_G2C.AddNewMyAlbumAck, PacketLogType.Normal)]
public class G2C_AddNewMyAlbumAck 
{
	public int pre_album_idx;
		public int new_myalbum_idx;
		public string new_myalbum_title;
		public long result_gem;
	public int return_code;

    
};
