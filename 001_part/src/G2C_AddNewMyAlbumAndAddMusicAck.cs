/*
 * Reply for AddNewMyAlbumAndAddMusicAck: new and previous album indices, the new title, result_gem
 * and a return code.
 */
using MNS;
[Packet(PID_G2C.AddNewMyAlbumAndAddMusicAck, PacketLogType.Normal)]
public class G2C_AddNewMyAlbumAndAddMusicAck 
{
	public int new_myalbum_idx;
		public int pre_album_idx;
		public string new_myalbum_title;
		public long result_gem;
	public int return_code;

    
};
