// Replacement of the EZ GUI toolkit for this project: EZTransition, a named set of animations played together on target objects.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds elements (AnimParams) added by the code and the objects they act on. Start() plays every
/// element on every target; when all have ended, the transition-end delegates run (also when there is
/// nothing to animate: after the longest element's delay and duration).
/// </summary>
public class EZTransition
{
	public delegate void OnTransitionEndDelegate( EZTransition transition );

	public string name;
	/// <summary>The objects the elements animate (set by the owner before Start).</summary>
	public GameObject[] animationTargets = new GameObject[0];
	public AnimParams[] animParams = new AnimParams[0];

	OnTransitionEndDelegate m_endDelegates;
	readonly List<EZAnimation> m_running = new List<EZAnimation>();
	int m_pending;

	public EZTransition( string name )
	{
		this.name = name;
	}

	public AnimParams AddElement( EZAnimation.ANIM_TYPE type )
	{
		AnimParams p = new AnimParams( type );
		List<AnimParams> list = new List<AnimParams>( animParams ?? new AnimParams[0] );
		list.Add( p );
		animParams = list.ToArray();
		return p;
	}

	public void AddTransitionEndDelegate( OnTransitionEndDelegate del )
	{
		m_endDelegates += del;
	}

	public void RemoveTransitionEndDelegate( OnTransitionEndDelegate del )
	{
		m_endDelegates -= del;
	}

	/// <summary>Plays the transition from the start; a run still going is stopped first (without its end delegates).</summary>
	public void Start()
	{
		StopRunning();

		List<EZAnimation> started = new List<EZAnimation>();
		float longest = 0.0f;
		foreach( AnimParams p in animParams ?? new AnimParams[0] ) {
			if( p == null ) continue;
			longest = Mathf.Max( longest, p.delay + p.duration );
			foreach( GameObject target in animationTargets ?? new GameObject[0] ) {
				if( target == null ) continue;
				started.Add( OpacityAnimation.Do( target, p, OnElementEnd ) );
			}
		}
		if( started.Count == 0 )
			started.Add( EZAnimation.Wait( null, longest, OnElementEnd ) );

		m_pending = started.Count;
		m_running.AddRange( started );
	}

	/// <summary>Jumps every running element to its end; the end delegates run.</summary>
	public void End()
	{
		foreach( EZAnimation anim in m_running.ToArray() )
			anim.End();
	}

	public bool IsRunning()
	{
		return m_pending > 0;
	}

	void StopRunning()
	{
		foreach( EZAnimation anim in m_running )
			anim.Stop();
		m_running.Clear();
		m_pending = 0;
	}

	void OnElementEnd( EZAnimation anim )
	{
		if( !m_running.Remove( anim ) ) return;
		m_pending--;
		if( m_pending == 0 && m_endDelegates != null )
			m_endDelegates( this );
	}

	/// <summary>
	/// The OPACITY element: the alpha of every sprite under the target. By and FromTo go from floatVal
	/// to floatVal2 (the project's code gives both values in By mode); To goes from the current alpha
	/// to floatVal.
	/// </summary>
	sealed class OpacityAnimation : EZAnimation
	{
		AnimParams m_params;
		float m_from;
		float m_to;

		public static OpacityAnimation Do( GameObject target, AnimParams p, CompletionDelegate del )
		{
			OpacityAnimation anim = new OpacityAnimation();
			anim.m_params = p;
			anim.Begin( target, p.mode, GetInterpolator( p.easing ), p.duration, p.delay, null, del );
			return anim;
		}

		protected override void OnBegin()
		{
			if( mode == ANIM_MODE.To ) {
				SpriteRoot first = subject.GetComponentInChildren<SpriteRoot>();
				m_from = first != null ? first.color.a : 1.0f;
				m_to = m_params.floatVal;
			}
			else {
				m_from = m_params.floatVal;
				m_to = m_params.floatVal2;
			}
		}

		protected override void Apply( float progress )
		{
			float a = m_from + ( m_to - m_from ) * progress;
			foreach( SpriteRoot s in subject.GetComponentsInChildren<SpriteRoot>( true ) ) {
				Color c = s.color;
				c.a = a;
				s.SetColor( c );
			}
		}
	}
}
