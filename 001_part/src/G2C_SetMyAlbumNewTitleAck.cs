/*
 * Reply for SetMyAlbumNewTitleAck carrying only an integer return code.
 */
using MNS;

[Packet(PID_G2C.SetMyAlbumNewTitleAck)]
public class G2C_SetMyAlbumNewTitleAck 
{
	public int return_code;
};
