/*
 * Reply for PurchaseInventoryAck: a page number and a list of inventory entries.
 */
using System.Collections.Generic;
using MNS;

[Packet(PID_G2C.PurchaseInventoryAck)]
public class G2C_PurchaseInventoryAck 
{
	public int page;
	public List<L_MusicList_Purchase_Inventory> list;
};
