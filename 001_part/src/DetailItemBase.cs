/*
 * Base class for detail-info list items, each tied to a UIListItem on the same object. An item
 * keeps its kind and index, plus add, remove and switch delegates that its owner wires up to
 * change the list by index. It also stores the music record passed on activation and the latest
 * detail-info reply.
 */
using UnityEngine;

[RequireComponent(typeof(UIListItem))] 
public class DetailItemBase : UnityBehaviour 
{	
	public delegate DetailItemBase delegateAdd(GlobalEnum.DetailInfoItems _eDetailItem, int _nIndex);
	public delegate void delegateRemove(int _nIndex);
	public delegate DetailItemBase delegateSwitch(int _nRemoveIndex, GlobalEnum.DetailInfoItems _eAddItem);
	
	
	public GlobalEnum.DetailInfoItems	eItemName;
	public int							nItemIndex;
	
	public delegateAdd					OnAddHandler;
	public delegateRemove				OnRemoveHandler;
	public delegateSwitch				OnSwitchHandler;
	
	protected _GetMusicInfobyAlbumIDX m_MusicInfo;
	/// <summary>
	/// Starts as an empty reply, so reads made before OnRequestMusicDetailInfoAck arrives see a
	/// non-null packet.
	/// </summary>
	protected G2C_RequestMusicDetailInfoAck m_Packet = new G2C_RequestMusicDetailInfoAck();
	
	public virtual void Active(_GetMusicInfobyAlbumIDX _MusicInfo)
	{m_MusicInfo = _MusicInfo;}
	public virtual void DeActive(){}
	
	public virtual void OnActiveAnimEnd(_GetMusicInfobyAlbumIDX _MusicInfo)
	{m_MusicInfo = _MusicInfo;}
	public virtual void OnDeActiveAnimEnd(){}
	
	public virtual void CleanUp(){}
	
	public virtual void OnRequestMusicDetailInfoAck(G2C_RequestMusicDetailInfoAck _Packet)
	{
		m_Packet = _Packet;
	}
}
