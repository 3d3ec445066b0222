using UnityEngine;

public class Effect_FlashBack : UnityBehaviour
{
	public EZAnimate[] m_bitEffect;
	public EZAnimate   m_text;
	public EZAnimate   m_screenEffect;

	/// <summary>
	/// AniStart shows the screen effect and plays clip 0 on every part. AniEnd hides the screen
	/// effect and plays clip 1.
	/// </summary>
	public void AniStart()
	{
        m_screenEffect.gameObject.active = true;
        m_screenEffect.PlayAnim(0);
        m_text.PlayAnim(0);
        for(int i = 0; i < m_bitEffect.Length; ++i)
        {
			// StopAnim first so a bit effect that is still running restarts.
			m_bitEffect[i].StopAnim();
			m_bitEffect[i].PlayAnim(0);
		}
	}

	public void AniEnd()
	{
		m_screenEffect.gameObject.active = false;
		m_text.PlayAnim(1);

		for(int i = 0; i < m_bitEffect.Length; ++i)
		{
			m_bitEffect[i].StopAnim();
			m_bitEffect[i].PlayAnim(1);
		}
	}
}
