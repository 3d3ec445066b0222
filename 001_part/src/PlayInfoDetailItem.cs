/*
 * Fills a song detail panel from the server reply. It shows the clear mark, the grade sprite
 * (hidden when the grade string contains "F"), the perfect mark, and a rank sprite chosen by where
 * the user's nickname appears in rankList.
 */
using System;
using UnityEngine ;

/////////////////////////////////////////////////////////////////////////
public class PlayInfoDetailItem : DetailItemBase
{
	public GameObject	m_imgClear ;
	public PackedSprite	m_imgGrade ;
	public GameObject	m_imgPerfect ;
	public PackedSprite	m_imgRank ;

	//--------------------------------------------------------------------
	public override void OnRequestMusicDetailInfoAck(G2C_RequestMusicDetailInfoAck _Packet)
	{
		base.OnRequestMusicDetailInfoAck(_Packet) ;

		// 클리어 표시
		bool bClear = (_Packet.grade > 90) ? true : false ;
		// A grade of 91 or more shows the clear mark; a grade of exactly 90 hides it.
		if(bClear)
		{
			m_imgClear.active = true;
		}
		else
		{
			m_imgClear.active = false;	
		}

		// GRADE 표시
		string sGrade = GlobalData.Instance.GetRankTabel(_Packet.grade) ;
		if(sGrade.Contains("F") == false)
		{
			m_imgGrade.PlayAnim(sGrade) ;
			m_imgGrade.gameObject.active = true ;
		}
		else
		{
			m_imgGrade.gameObject.active = false ;
		}

		// PERFECT 표시
		m_imgPerfect.active = _Packet.isPerfect ;	

		// RANK 표시
		m_imgRank.gameObject.active = false ;
		// The rank sprite is hidden first, so no match leaves it hidden. The index is the
		// zero-based position in rankList, so a match at the third entry plays frame 2. If the
		// nickname appears more than once, the last match's frame stays.
		int nIndex = 0 ;
		foreach(_GetRankInfo item in _Packet.rankList)
		{
			if(item.ranker_nickname == NetworkData.Instance.UserNickname)
			{
				m_imgRank.gameObject.active = true ;
				m_imgRank.PlayAnim(nIndex) ;
			}
			nIndex++ ;
		}
	}

	public override void CleanUp()
	{
		base.CleanUp() ;
	}
}
