/*
 * Plays a timed series of sprite explosions. Init hides every effect and hooks its completion
 * callback. AniStart stamps the start time, then each external Tick call shows, scales and plays
 * every entry whose delay has passed. Once elapsed time exceeds m_fEndTime, the per-entry flags
 * are cleared and ticking stops, so AniStart can replay the sequence.
 */
using UnityEngine;

public class Effect_Explosion : UnityBehaviour
{
    /*========================================================================
|*		변수                               
\*-----------------------------------------------------------------------*/
	public float startTime = 0;
	public float m_fEndTime = 0;
    public ExplosionInfo[] m_explosionInfo = new ExplosionInfo[0];

	private float elapsedTime = 0.0f;
    private bool m_bUpdate = false;

    /*========================================================================
    |*		메서드
    \*-----------------------------------------------------------------------*/
    public void Init()
    {
        m_bUpdate = false;
        for (int i = 0; i < m_explosionInfo.Length; ++i)
        {
            // A played sprite is hidden only by this callback, because the end of a run clears
            // flags but never hides anything.
            m_explosionInfo[i].effect.SetAnimCompleteDelegate(ExplosionAnimCompleteDelegate);
            m_explosionInfo[i].effect.gameObject.active = false;
        }
    }

	public void AniStart()
	{
        startTime = Time.time;
        elapsedTime = 0.0f;
        m_bUpdate = true;
	}

	public void Tick()
	{
        if (!m_bUpdate) return;

		elapsedTime = Time.time - startTime;

		for(int i = 0; i < m_explosionInfo.Length; ++i)
        {
			// The comparison is strict: an entry with time 0.5 fires on the first Tick whose
			// elapsed time is above 0.5, for example 0.52.
			if(m_explosionInfo[i].isActived == false && m_explosionInfo[i].time < elapsedTime)
			{
				m_explosionInfo[i].isActived = true;
				m_explosionInfo[i].effect.gameObject.active = true;
				m_explosionInfo[i].effect.transform.localScale = new Vector3(m_explosionInfo[i].scale,m_explosionInfo[i].scale,m_explosionInfo[i].scale);
				m_explosionInfo[i].effect.PlayAnim(0);
			}
		}

		// This runs after activation, so with m_fEndTime 1.0, an entry timed 1.2 never fires if
		// the final Tick sees an elapsed time of 1.05.
		if(elapsedTime > m_fEndTime)
		{
			for(int i = 0; i < m_explosionInfo.Length; ++i)
			{
				m_explosionInfo[i].isActived = false;
			}
			m_bUpdate = false;
		}
	}
	
	public void ExplosionAnimCompleteDelegate(SpriteBase sprite)
	{	
		sprite.gameObject.active = false;
	}
}

[System.Serializable]
public class ExplosionInfo
{
	public float time;
	public float scale = 1.0f;
	public PackedSprite effect;
	public bool isActived = false;
}
