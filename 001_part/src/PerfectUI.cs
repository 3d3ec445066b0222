/*
 * Shows the "perfect" effect and text. Play stores the end callback, runs the effect animation
 * only when OptionEffect is on (OnCompleteAni hides it again) and starts the text animation. Once
 * the text animation stops, Update counts down about one second of smoothed frame time, then calls
 * the callback and deactivates the whole object.
 */
using UnityEngine ;

/////////////////////////////////////////////////////////////////////////
public class PerfectUI : UnityBehaviour
{
	public PackedSprite m_perfectEffect ;
	public PackedSprite m_perfectText ;
	public PerfectEffectEnd m_delegatePerfectEnd ;

	private float m_fTime = 0.0f ;

	protected override void DoAwake()
	{
		base.DoAwake() ;
		m_perfectEffect.active = false ;
		m_perfectText.active = false ;
	}

	public void Play(PerfectEffectEnd perfectEffectEnd)
	{
		m_delegatePerfectEnd = perfectEffectEnd ;
		if(GlobalData.Instance.OptionEffect)
		{
			m_perfectEffect.active = true ;
			m_perfectEffect.SetAnimCompleteDelegate(OnCompleteAni) ;
			m_perfectEffect.PlayAnim(0) ;
		}
		m_perfectText.active = true ;
		m_perfectText.animation.Play() ;
		// This one-second countdown starts only after the text animation has stopped playing.
		m_fTime = 1 ;
	}

	void Update()
	{
		if(m_perfectText.active && !m_perfectText.animation.isPlaying)
		{
			m_fTime -= Time.smoothDeltaTime ;
			if(m_fTime < 0)
			{
				Debug.Log("Perfect ani End") ;
				// The stored callback is called without a null check, so Play needs a non-null
				// argument. Deactivating the object stops further Update calls.
				m_delegatePerfectEnd() ;
				gameObject.SetActiveRecursively(false) ;
			}
		}
	}

	public void OnCompleteAni(SpriteBase sprite)
	{
		m_perfectEffect.active = false ;
	}
}
