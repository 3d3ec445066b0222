using UnityEngine;
using System.Collections;

/// <summary>
/// One word slot of the mission board on the result screen, next to its PackedSprite. Stamp and
/// Clear raise their start and end events after the given delay.
/// </summary>
public class WordSlot : UnityBehaviour
{
	public enum eWordSlotType
	{
		None,
		LastWord,
	}

	public delegate void WordSlotDelegate(WordSlot slot);

	public WordSlotDelegate OnStartStamp;
	public WordSlotDelegate OnEndStamp;
	public WordSlotDelegate OnStartClear;
	public WordSlotDelegate OnEndClear;

	public int m_nSlotIndex = 0;

	private eWordSlotType m_eSlotType = eWordSlotType.None;

	public int SlotIndex
	{
		get { return m_nSlotIndex; }
	}

	public eWordSlotType SlotType
	{
		get { return m_eSlotType; }
		set { m_eSlotType = value; }
	}

	/// <summary>
	/// Shows the slot with its collected look, or hides it.
	/// </summary>
	public void Show(bool bCollected)
	{
		PackedSprite sprite = GetComponent<PackedSprite>();
		sprite.Hide(!bCollected);
		if (bCollected)
		{
			sprite.PlayAnim(0);
		}
	}

	public void Stamp(float fDelay)
	{
		StartCoroutine(StampRoutine(fDelay));
	}

	public void Clear(float fDelay)
	{
		StartCoroutine(ClearRoutine(fDelay));
	}

	/// <summary>
	/// The look of a slot in a completed row.
	/// </summary>
	public void CollectFinish()
	{
	}

	IEnumerator StampRoutine(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);

		if (OnStartStamp != null)
			OnStartStamp(this);

		Show(true);

		if (OnEndStamp != null)
			OnEndStamp(this);
	}

	IEnumerator ClearRoutine(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);

		if (OnStartClear != null)
			OnStartClear(this);

		GetComponent<PackedSprite>().Hide(true);

		if (OnEndClear != null)
			OnEndClear(this);
	}
}
