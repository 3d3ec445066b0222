// Replacement of the EZ GUI toolkit for this project: SpriteBase, a sprite that can play frame animations and report their end.
using UnityEngine;

/// <summary>
/// Animation state of a sprite. There are no frames here: a played animation is a name or an index
/// that lasts <see cref="animLength"/> seconds of simulated time, then the completion delegate runs.
/// </summary>
public class SpriteBase : SpriteRoot
{
	public delegate void AnimCompleteDelegate( SpriteBase sprite );

	/// <summary>Stands in for the clip's frame data: how long a played animation runs before it completes.</summary>
	public float animLength = 0.5f;

	protected string m_curAnimName;
	protected int m_curAnimIndex = -1;
	AnimCompleteDelegate m_animCompleteDelegate;
	EZAnimation m_animTimer;

	public void SetAnimCompleteDelegate( AnimCompleteDelegate del )
	{
		m_animCompleteDelegate = del;
	}

	public bool IsAnimating()
	{
		return m_animTimer != null && m_animTimer.running;
	}

	protected void StartAnim( int index, string name )
	{
		StopAnimTimer();
		m_curAnimIndex = index;
		m_curAnimName = name;
		m_animTimer = EZAnimation.Wait( gameObject, animLength, OnAnimTimerDone );
	}

	/// <summary>Shows a frame or animation without playing it (no completion).</summary>
	protected void SetAnimStill( int index, string name )
	{
		StopAnimTimer();
		m_curAnimIndex = index;
		m_curAnimName = name;
	}

	protected void StopAnimTimer()
	{
		if( m_animTimer != null ) {
			m_animTimer.Stop();
			m_animTimer = null;
		}
	}

	void OnAnimTimerDone( EZAnimation anim )
	{
		if( anim != m_animTimer ) return;
		m_animTimer = null;
		if( m_animCompleteDelegate != null )
			m_animCompleteDelegate( this );
	}

	protected string CurAnimText()
	{
		if( m_curAnimName != null ) return m_curAnimName;
		if( m_curAnimIndex >= 0 ) return m_curAnimIndex.ToString();
		return null;
	}
}
