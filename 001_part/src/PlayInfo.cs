/*
 * Holds one note judgment: its result, channel, grid index and note type.
 */
using UnityEngine ;

/////////////////////////////////////////////////////////////////////////
public class PlayInfo
{
	public eCHECKRESULT m_result ;
	public int			m_nChannel ;
	public int			m_nGridIndex ;
	public ENOTETYPE	m_eType ;
}
