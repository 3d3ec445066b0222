/*
 * Picks a chip key at random using weighted ranges. Each INFO turns its probability times 100 into
 * an integer width. CalcHeadAndTail lays the entries end to end from 0, and Roll draws a uniform
 * integer below the last tail, capped at 10000. For example, probabilities 30, 50 and 20 give
 * [0,3000), [3000,8000) and [8000,10000). CalcHeadAndTail must run after any edit and before Roll.
 */
using UnityEngine;

public class Dice : UnityBehaviour
{
	[System.Serializable]
	public class INFO
	{
		public	GlobalEnum.CHIP		m_Key;
		public	float	m_Probablilty;
	
		public	int		m_nHead;
		public	int		m_nTail;
		
		public void Create(int _nPrevTail)
		{
			if(_nPrevTail > MAX_TAIL)
				return;
			
			m_nHead = _nPrevTail;
			// Fractions below one unit are truncated, so 0.555 becomes a width of 55.
			m_nTail = m_nHead + (int)(m_Probablilty * 100.0f);
		}
		
		public bool IsRange(int _nNum)
		{
			if( m_nHead <= _nNum && _nNum < m_nTail )
				return true;
			
			return false;
		}
	}
	
	private const int MAX_TAIL = 10000;

	[HideInInspector]
	public	GlobalEnum.CHIP		m_eReminderKey;	
	[HideInInspector]
	public	INFO[]				m_Infos			= new INFO[0];
	
	public GlobalEnum.CHIP Roll()
	{
		// An empty m_Infos makes this index throw, so at least one entry is required.
		int nMaxTail = m_Infos[m_Infos.Length - 1].m_nTail;
		if(nMaxTail > MAX_TAIL)
			nMaxTail = MAX_TAIL;

		// The integer overload excludes the upper bound, so the draw falls in [0, nMaxTail).
		int nRandom = Random.Range(0, nMaxTail);
		
		foreach( INFO i in m_Infos )
		{
			if(i.IsRange(nRandom) == true)
			{
				Debug.Log("Key - : " + i.m_Key + "   Random - : " + nRandom);	
				return i.m_Key;
			}
		}

		// Reached when no range holds the draw, for example when entries were skipped by the
		// MAX_TAIL check in Create.
		return GlobalEnum.CHIP.None;
	}

	#region Helper Functions
	public void AddObject()
	{
		INFO info = new INFO();
		
		//array resize
		System.Array.Resize<INFO>( ref m_Infos, m_Infos.Length + 1 );
		m_Infos[m_Infos.Length - 1] = info;
	}
	
	public void RemoveObject( int _nIndex )
	{
		//delete
		for( int i=_nIndex; i<m_Infos.Length-1; ++i )
		{
			m_Infos[i] = m_Infos[i+1];
		}
		
		//array resize
		System.Array.Resize<INFO>( ref m_Infos, m_Infos.Length - 1 );
	}
	
	public void ClearObject()
	{
		System.Array.Resize<INFO>( ref m_Infos, 0 );
	}
	
	public void CalcTotalProbablility( ref float _fOut )
	{
		for( int i=0; i<m_Infos.Length; ++i )
		{
			// Adds onto the incoming value without resetting it, so the caller must pass in zero
			// to get a plain total.
			_fOut += m_Infos[i].m_Probablilty;
		}
	}
	
	public void CalcHeadAndTail()
	{
		for(int i=0; i<m_Infos.Length; ++i)
		{
			if(i == 0)
			{
				m_Infos[0].Create(0);
			}
			else
			{
				m_Infos[i].Create(m_Infos[i-1].m_nTail); 
			}
		}
	}
	#endregion
}
