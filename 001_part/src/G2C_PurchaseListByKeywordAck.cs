/*
 * Reply for PurchaseListByKeywordAck: a page number and a purchase music list.
 */
using System.Collections.Generic;
using MNS;


[Packet(PID_G2C.PurchaseListByKeywordAck)]
public class G2C_PurchaseListByKeywordAck 
{
	public int page;
	public List<L_purchase_music_list> purchase_list;

};
