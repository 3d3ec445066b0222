// Replacement of the EZ GUI toolkit for this project: EZAnimation, the base of the timed animations, their easings and delegates.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An animation of one subject over simulated time (Time.time since the call that started it). All
/// running animations are stepped each frame by <see cref="EZAnimationDriver"/> (a hidden object kept
/// across scene loads). After the delay the start delegate runs and the start value is taken; at the
/// end the final value is applied and the completion delegate runs, also when the duration is 0 (at
/// the driver's next step). An animation whose subject has been destroyed is dropped without completion.
///
/// To write an animation: derive, call <see cref="Begin"/> from a static Do(...), and override
/// <see cref="OnBegin"/> (take the start value) and <see cref="Apply"/> (set the value for an eased
/// progress: 0 at the start, 1 at the end; easings such as Back and Spring overshoot).
/// </summary>
public abstract class EZAnimation
{
	public enum ANIM_MODE
	{
		/// <summary>From the current value by the given amount.</summary>
		By,
		/// <summary>From the current value to the given one.</summary>
		To,
		/// <summary>From the first given value to the second.</summary>
		FromTo
	}

	public enum ANIM_TYPE
	{
		OPACITY
	}

	public enum EASING_TYPE
	{
		Linear,
		Instant,
		InOut_Ease_Quad,
		InOut_Ease_Back,
		BACK_IN,
		ExpoEaseIn,
		ExpoOut,
		Spring
	}

	/// <summary>Value at <paramref name="time"/> of a change from <paramref name="start"/> by <paramref name="delta"/> over <paramref name="duration"/>.</summary>
	public delegate float Interpolator( float time, float start, float delta, float duration );
	public delegate void StartDelegate( EZAnimation anim );
	public delegate void CompletionDelegate( EZAnimation anim );

	protected GameObject subject;
	protected bool hasSubject;
	protected ANIM_MODE mode;
	protected Interpolator interpolator;
	protected float duration;
	protected float delay;
	protected StartDelegate startDelegate;
	protected CompletionDelegate completedDelegate;

	float m_startTime;
	bool m_begun;
	bool m_running;

	public bool running {
		get { return m_running; }
	}

	public float Duration {
		get { return duration; }
	}

	public float Delay {
		get { return delay; }
	}

	/// <summary>The animated object (a GameObject), or null.</summary>
	public object GetSubject()
	{
		return subject;
	}

	/// <summary>Starts the animation now (Time.time); the driver steps it each frame.</summary>
	protected void Begin( GameObject sub, ANIM_MODE m, Interpolator interp, float dur, float del, StartDelegate startDel, CompletionDelegate endDel )
	{
		subject = sub;
		hasSubject = ( (object)sub != null );
		mode = m;
		interpolator = interp ?? GetInterpolator( EASING_TYPE.Linear );
		duration = Mathf.Max( 0.0f, dur );
		delay = Mathf.Max( 0.0f, del );
		startDelegate = startDel;
		completedDelegate = endDel;
		m_startTime = Time.time;
		m_begun = false;
		m_running = true;
		EZAnimationDriver.Add( this );
	}

	/// <summary>Called once the delay has passed, before the first <see cref="Apply"/>: take the start value here.</summary>
	protected virtual void OnBegin()
	{
	}

	/// <summary>Sets the subject's value for an eased progress (0 = start, 1 = end).</summary>
	protected virtual void Apply( float progress )
	{
	}

	/// <summary>Stops the animation where it is; no completion delegate.</summary>
	public void Stop()
	{
		m_running = false;
	}

	/// <summary>Jumps to the end: applies the final value and calls the completion delegate.</summary>
	public void End()
	{
		if( !m_running ) return;
		if( !m_begun ) BeginNow();
		if( !m_running ) return;
		Finish();
	}

	/// <summary>Tolerance on elapsed time, so that sums of frame steps reach the duration.</summary>
	const float TimeEpsilon = 0.0001f;

	internal void Step()
	{
		if( !m_running ) return;
		if( hasSubject && subject == null ) {
			m_running = false;
			return;
		}
		float elapsed = Time.time - m_startTime + TimeEpsilon;
		if( elapsed < delay ) return;
		if( !m_begun ) {
			BeginNow();
			if( !m_running ) return;
		}
		float t = elapsed - delay;
		if( duration <= 0.0f || t >= duration ) {
			Finish();
			return;
		}
		Apply( interpolator( t, 0.0f, 1.0f, duration ) );
	}

	void BeginNow()
	{
		m_begun = true;
		if( startDelegate != null )
			startDelegate( this );
		OnBegin();
	}

	void Finish()
	{
		m_running = false;
		Apply( 1.0f );
		if( completedDelegate != null )
			completedDelegate( this );
	}

	/// <summary>An animation that changes nothing and completes after the duration (sprite clips, transitions without targets).</summary>
	internal static EZAnimation Wait( GameObject sub, float dur, CompletionDelegate endDel )
	{
		WaitAnimation w = new WaitAnimation();
		w.Begin( sub, ANIM_MODE.By, null, dur, 0.0f, null, endDel );
		return w;
	}

	sealed class WaitAnimation : EZAnimation
	{
	}

	//------------------------------------------------------------------------------
	// Easings

	public static Interpolator GetInterpolator( EASING_TYPE type )
	{
		switch( type ) {
		case EASING_TYPE.Instant: return Instant;
		case EASING_TYPE.InOut_Ease_Quad: return QuadInOut;
		case EASING_TYPE.InOut_Ease_Back: return BackInOut;
		case EASING_TYPE.BACK_IN: return BackIn;
		case EASING_TYPE.ExpoEaseIn: return ExpoIn;
		case EASING_TYPE.ExpoOut: return ExpoOut;
		case EASING_TYPE.Spring: return Spring;
		default: return Linear;
		}
	}

	static float Linear( float t, float b, float c, float d )
	{
		if( d <= 0.0f ) return b + c;
		return c * t / d + b;
	}

	static float Instant( float t, float b, float c, float d )
	{
		return b + c;
	}

	static float QuadInOut( float t, float b, float c, float d )
	{
		if( d <= 0.0f ) return b + c;
		t /= d * 0.5f;
		if( t < 1.0f ) return c * 0.5f * t * t + b;
		t -= 1.0f;
		return -c * 0.5f * ( t * ( t - 2.0f ) - 1.0f ) + b;
	}

	const float BackOvershoot = 1.70158f;

	static float BackIn( float t, float b, float c, float d )
	{
		if( d <= 0.0f ) return b + c;
		t /= d;
		return c * t * t * ( ( BackOvershoot + 1.0f ) * t - BackOvershoot ) + b;
	}

	static float BackInOut( float t, float b, float c, float d )
	{
		if( d <= 0.0f ) return b + c;
		float s = BackOvershoot * 1.525f;
		t /= d * 0.5f;
		if( t < 1.0f ) return c * 0.5f * ( t * t * ( ( s + 1.0f ) * t - s ) ) + b;
		t -= 2.0f;
		return c * 0.5f * ( t * t * ( ( s + 1.0f ) * t + s ) + 2.0f ) + b;
	}

	static float ExpoIn( float t, float b, float c, float d )
	{
		if( d <= 0.0f || t >= d ) return b + c;
		if( t <= 0.0f ) return b;
		return c * (float)Math.Pow( 2.0, 10.0 * ( t / d - 1.0 ) ) + b;
	}

	static float ExpoOut( float t, float b, float c, float d )
	{
		if( d <= 0.0f || t >= d ) return b + c;
		return c * ( 1.0f - (float)Math.Pow( 2.0, -10.0 * t / d ) ) + b;
	}

	/// <summary>A damped spring: overshoots, settles, and is exactly at the end at t = d.</summary>
	static float Spring( float t, float b, float c, float d )
	{
		if( d <= 0.0f || t >= d ) return b + c;
		double x = t / d;
		return c * (float)( 1.0 - Math.Exp( -6.0 * x ) * Math.Cos( x * Math.PI * 3.5 ) ) + b;
	}
}

/// <summary>
/// Steps every running <see cref="EZAnimation"/> once a frame (by Time.time). One hidden object,
/// made on the first animation and kept across scene loads.
/// </summary>
public sealed class EZAnimationDriver : MonoBehaviour
{
	static EZAnimationDriver s_instance;
	static readonly List<EZAnimation> s_running = new List<EZAnimation>();

	internal static void Add( EZAnimation anim )
	{
		if( s_instance == null ) {
			// A destroyed driver (engine reset) leaves nothing worth keeping.
			s_running.Clear();
			GameObject go = new GameObject( "_EZAnimationDriver" );
			s_instance = go.AddComponent<EZAnimationDriver>();
			DontDestroyOnLoad( go );
		}
		s_running.Add( anim );
	}

	void Update()
	{
		// Animations started by a delegate during this step run from the next frame.
		EZAnimation[] now = s_running.ToArray();
		foreach( EZAnimation anim in now )
			anim.Step();
		s_running.RemoveAll( a => !a.running );
	}
}
