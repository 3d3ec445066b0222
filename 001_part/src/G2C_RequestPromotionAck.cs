/*
 * Reply for RequestPromotionAck carrying only a list of promotion entries.
 */
using System.Collections.Generic;
using MNS;

[Packet(PID_G2C.RequestPromotionAck)]
public class G2C_RequestPromotionAck 
{
	public List<L_Promotions> promotion_list;
};
