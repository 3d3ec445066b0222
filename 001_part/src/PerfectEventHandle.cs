/*
 * Event plays m_perfectSoundName through GameResultContents when that instance exists, then calls
 * m_delegateAnimaitionEnd if one is assigned. Each step is skipped if its target is null.
 */
using System.Security.Cryptography ;
using UnityEngine ;

/////////////////////////////////////////////////////////////////////////
public class PerfectEventHandle : UnityEngine.MonoBehaviour
{
	public delegate void OnAnimaitionEnd() ;
	public OnAnimaitionEnd m_delegateAnimaitionEnd ;

	public string m_perfectSoundName ;

	void Event()
	{
		if(null != GameResultContents.Instance)
			GameResultContents.Instance.PlaySound(m_perfectSoundName) ;

		if(null != m_delegateAnimaitionEnd)
			m_delegateAnimaitionEnd() ;
	}
}
