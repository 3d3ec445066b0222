using UnityEngine;

/// <summary>
/// Fades the alpha of the sprites of an object (the maker's EZ GUI animation), with its children
/// when recursive. By and FromTo go from the first value to the second; To goes from the current
/// alpha to the second value.
/// </summary>
public class AnimateFadeAlpha : EZAnimation
{
	bool m_recursive;
	float m_start;
	float m_dest;
	float m_from;
	float m_to;

	public static AnimateFadeAlpha Do( GameObject sub, ANIM_MODE mode, float start, float dest, bool recursive, Interpolator interp, float dur, float delay, StartDelegate startDel, CompletionDelegate del )
	{
		AnimateFadeAlpha anim = new AnimateFadeAlpha();
		anim.m_start = start;
		anim.m_dest = dest;
		anim.m_recursive = recursive;
		anim.Begin( sub, mode, interp, dur, delay, startDel, del );
		return anim;
	}

	SpriteRoot[] Sprites()
	{
		if( m_recursive )
		{
			return subject.GetComponentsInChildren<SpriteRoot>( true );
		}
		return subject.GetComponents<SpriteRoot>();
	}

	protected override void OnBegin()
	{
		if( subject == null ) return;
		m_from = m_start;
		m_to = m_dest;
		if( mode == ANIM_MODE.To )
		{
			SpriteRoot[] sprites = Sprites();
			m_from = ( sprites.Length > 0 ) ? sprites[ 0 ].color.a : 1.0f;
		}
	}

	protected override void Apply( float progress )
	{
		if( subject == null ) return;
		float alpha = m_from + ( m_to - m_from ) * progress;
		foreach( SpriteRoot sprite in Sprites() )
		{
			Color c = sprite.color;
			c.a = alpha;
			sprite.SetColor( c );
		}
	}
}
