// Replacement of the EZ GUI toolkit for this project: AnimateRotation, a rotation (local Euler angles) over time.
using UnityEngine;

public class AnimateRotation : EZAnimation
{
	Vector3 m_start;
	Vector3 m_dest;
	Vector3 m_from;
	Vector3 m_to;

	/// <summary>
	/// Rotates the subject's local Euler angles. By: from the current angles plus start to the current
	/// angles plus dest; To: from the current angles to dest; FromTo: from start to dest.
	/// </summary>
	public static AnimateRotation Do( GameObject sub, ANIM_MODE mode, Vector3 start, Vector3 dest, Interpolator interp, float dur, float delay, StartDelegate startDel, CompletionDelegate del )
	{
		AnimateRotation anim = new AnimateRotation();
		anim.m_start = start;
		anim.m_dest = dest;
		anim.Begin( sub, mode, interp, dur, delay, startDel, del );
		return anim;
	}

	protected override void OnBegin()
	{
		if( subject == null ) return;
		Vector3 cur = subject.transform.localEulerAngles;
		switch( mode ) {
		case ANIM_MODE.By: m_from = cur + m_start; m_to = cur + m_dest; break;
		case ANIM_MODE.To: m_from = cur; m_to = m_dest; break;
		default: m_from = m_start; m_to = m_dest; break;
		}
	}

	protected override void Apply( float progress )
	{
		if( subject == null ) return;
		subject.transform.localEulerAngles = m_from + ( m_to - m_from ) * progress;
	}
}
