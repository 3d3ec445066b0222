using UnityEngine;

/// <summary>
/// Slides a screen in or out (the maker's EZ GUI animation). The away position is restPos moved by
/// (dirX * size.x, dirY * size.y): screen-in goes from there to restPos, screen-out from restPos to
/// there. Positions are world positions.
/// </summary>
public class AnimateScreenInOut : EZAnimation
{
	Vector3 m_from;
	Vector3 m_to;

	public static AnimateScreenInOut Do( GameObject sub, float dirX, float dirY, bool screenIn, Vector3 restPos, Vector3 size, Interpolator interp, float dur, float delay, StartDelegate startDel, CompletionDelegate del )
	{
		Vector3 away = restPos + new Vector3( dirX * size.x, dirY * size.y, 0.0f );

		AnimateScreenInOut anim = new AnimateScreenInOut();
		anim.m_from = screenIn ? away : restPos;
		anim.m_to = screenIn ? restPos : away;
		anim.Begin( sub, ANIM_MODE.FromTo, interp, dur, delay, startDel, del );
		return anim;
	}

	protected override void OnBegin()
	{
		Apply( 0.0f );
	}

	protected override void Apply( float progress )
	{
		if( subject == null ) return;
		subject.transform.position = m_from + ( m_to - m_from ) * progress;
	}
}
