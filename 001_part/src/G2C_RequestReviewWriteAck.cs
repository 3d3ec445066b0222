/*
 * Reply for RequestReviewWriteAck: an is_give flag and a point value.
 */
using MNS;

[Packet(PID_G2C.RequestReviewWriteAck)]
public class G2C_RequestReviewWriteAck 
{
	public bool is_give;
	public long point;
};
