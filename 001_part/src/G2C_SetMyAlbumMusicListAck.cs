/*
 * Reply for SetMyAlbumMusicListAck carrying only an integer return code.
 */
using MNS;

[Packet(PID_G2C.SetMyAlbumMusicListAck)]
public class G2C_SetMyAlbumMusicListAck 
{
	public int return_code;
};
