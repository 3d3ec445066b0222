/*
 * Drives a gauge sprite from a fraction supplied by OnProgressData. StartTimer refreshes at once.
 * Auto types then keep refreshing every m_UpdateCycleSeconds through a coroutine, while manual
 * types refresh only when StartTimer is called again. Disabling stops the coroutine for auto
 * types.
 */
using UnityEngine;
using System.Collections;

public class ProgressControl : UnityBehaviour
{
	public GlobalEnum.ProgressType		type;

	public int							m_UpdateCycleSeconds;

	
	private float						m_Percent;
	
	public PackedSprite					m_Gauge;

	public delegate			float		ProgressDataDelegate();
	public ProgressDataDelegate			OnProgressData;

	public delegate			void		ProgressUpdateDelegate();
	public ProgressUpdateDelegate		OnProgressUpdate;

	public bool isIncrease()
	{
		// Only the two decrease types report false. Any other type counts as increasing.
		if (type == GlobalEnum.ProgressType.AUTO_DECREASE || type == GlobalEnum.ProgressType.MANUAL_DECREASE)
			return false;

		return true;
	}

	protected override void DoOnEnable()
	{
		if (m_Gauge == null)
			return;

		m_Gauge.TruncateRight(0.0f);

		if (type == GlobalEnum.ProgressType.MANUAL_DECREASE || type == GlobalEnum.ProgressType.MANUAL_DECREASE)
		{
			return;
		}



		switch (type)
		{
			case GlobalEnum.ProgressType.AUTO_DECREASE:
			case GlobalEnum.ProgressType.MANUAL_DECREASE:
				m_Gauge.TruncateRight (1.0f);			
				break;

			case GlobalEnum.ProgressType.AUTO_INCREASE:
			case GlobalEnum.ProgressType.MANUAL_INCREASE:
				m_Gauge.TruncateRight(0.0f);
				break;
		}
	
	}

	protected override void DoOnDisable()
	{
		if (type == GlobalEnum.ProgressType.MANUAL_INCREASE || type == GlobalEnum.ProgressType.MANUAL_DECREASE)
		{
			return;
		}
		StopTimer();	
	}

	public void StartTimer()
	{
		// OnProgressUpdate runs here and again inside _Update on each start.
		if (OnProgressUpdate != null)
			OnProgressUpdate();

		_Update();

		if (type == GlobalEnum.ProgressType.MANUAL_DECREASE || type == GlobalEnum.ProgressType.MANUAL_INCREASE)
			return;

		// The coroutine is started by name so that StopCoroutine with the same name in StopTimer
		// can stop it.
		StartCoroutine("_UpdateProgress");
	}
	
	private void StopTimer()
	{
		StopCoroutine("_UpdateProgress");
	}

	private void _Update()
	{
		// The delegate's value goes to TruncateRight unclamped.
		if (m_Gauge != null && OnProgressData != null)
			m_Gauge.TruncateRight(OnProgressData());

		if (OnProgressUpdate != null)
			OnProgressUpdate();
	}


	IEnumerator _UpdateProgress()
	{

		while (true)
		{
			// With a cycle of 5, refreshes come at about 5, 10, 15 seconds after the immediate one
			// in StartTimer.
			yield return new WaitForSeconds((float)m_UpdateCycleSeconds);
			_Update();
		}

	}




}
