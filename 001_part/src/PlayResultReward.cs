/*
 * Shows word-collection progress on the result screen. Slots in m_wordCollectList form rows of
 * five. This play's words run from startIndex up to, but not including, endIndex = startIndex +
 * forward. WordCollectAnimationStart attaches WordSlot callbacks and stamps the new words. The
 * stamp callbacks hide the previous row, show the bonus count when a row fills, and after the last
 * word run OnMissionClear, which fires OnWordCollectAnimationEnd once. MissionClear wipes the
 * visible slots in reverse order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/////////////////////////////////////////////////////////////////////////
public class PlayResultReward : ResultInfoItemBase
{
	public PackedSprite	m_BonusCount ;
	public SimpleSprite m_WordCollectEffect ;
	public List<PackedSprite> m_wordCollectList = new List<PackedSprite>() ;

	private int m_RewardCount = 0 ;
	private int endIndex ;
	private int startIndex ;

	public WordCollectAnimationEndDelegate OnWordCollectAnimationEnd ;

    public delegate void WordCollectAnimationEndDelegate(WordSlot slot) ;

	//--------------------------------------------------------------------
	protected override void DoOnEnable()
	{
		base.DoOnEnable() ;
        m_WordCollectEffect.gameObject.SetActiveRecursively(false);

        foreach (PackedSprite wordcollect in m_wordCollectList)
        {
            wordcollect.Hide(true);
        }
        m_BonusCount.Hide(true);

        // 앨범플레이 였냐?
        if (GlobalData.Instance.g_NowPlayData.mission_step != -1 && GlobalData.Instance.g_NowPlayData.is_album_play)
        {
            // Same start calculation as WordCollectAnimationStart, using mission_step as the
            // total.
            startIndex = Math.Abs(GlobalData.Instance.g_NowPlayData.mission_step - GlobalData.Instance.g_NowPlayData.mission_forward);
            if (GlobalData.Instance.g_NowPlayData.mission_step - GlobalData.Instance.g_NowPlayData.mission_forward <= 0)
            {
                startIndex = 5 - (startIndex % 5);
                if (startIndex == 5)
                    startIndex = 0;
            }
            endIndex = startIndex + GlobalData.Instance.g_NowPlayData.mission_forward;

            // For example, with endIndex 7 and exactly five slots, slots 0 and 1 (7 % 5) are
            // shown. With a longer list, slots 5 and 6 are shown, from the start of endIndex's
            // row. With five slots and endIndex 5, none are shown.
            if (m_wordCollectList.Count == 5)
            {
                for (int j = 0; j < endIndex % 5; j++)
                {
                    m_wordCollectList[j].Hide(false);
                    m_wordCollectList[j].PlayAnim(0);
                }
            }
            else
            {
                for (int j = (endIndex / 5) * 5; j < endIndex; j++)
                {
                    m_wordCollectList[j].Hide(false);
                    m_wordCollectList[j].PlayAnim(0);
                } 
            }
            m_BonusCount.Hide(true);
        }
    }

	protected override void UpdateAlbumResult(List<PlayMusicData> playMusicDataList)
	{
		
	}

	protected override void UpdateResult(PlayMusicData playMusicData)
	{
		
	}

	protected override void DoOnDisable()
	{
		base.DoOnDisable() ;
	}

	private void OnCollectAnimNewlineStart(EZAnimation anim)
	{
        GameObject slot = anim.GetSubject() as GameObject;
		if(slot != null)
		{
            slot.GetComponent<PackedSprite>().Hide(false);
		}
	}

    private void OnCollectAnimNewlineEnd(EZAnimation anim)
    {
        
    }

	private void OnCollectAnimFullStart(EZAnimation anim)
	{
        GameObject slot = anim.GetSubject() as GameObject;
        if (slot != null)
        {
            slot.GetComponent<PackedSprite>().Hide(false);
        }
	}

	private void OnCollectAnimFullEnd(EZAnimation anim)
	{
        GameObject slot = anim.GetSubject() as GameObject;
        if (slot != null)
        {
            int index = slot.GetComponent<WordSlot>().SlotIndex;
            // With index 9, slots 5 to 9 are hidden, then the bonus count advances to frame
            // m_RewardCount - 1.
            for (int i = index - 4; i <= index; i++)
            {
                m_wordCollectList[i].Hide(true);
            }
        }

        m_RewardCount++;
        m_BonusCount.Hide(false) ;
        m_BonusCount.PlayAnim(m_RewardCount - 1);
	}

	private void OnCollectAnimStart(EZAnimation anim)
	{
        GameObject slot = anim.GetSubject() as GameObject;
        if (slot != null)
        {
            slot.GetComponent<PackedSprite>().Hide(false);
        }
	}

    private void OnCollectAnimEnd(EZAnimation anim)
    {
        
    }

    private void OnLastCollectAnimEnd(EZAnimation anim)
    {
        
    }

	public void WordCollectAnimationStart(int total , int forward ,WordCollectAnimationEndDelegate animationEndDelegate)
	{
        OnWordCollectAnimationEnd = animationEndDelegate;

        m_RewardCount = 0;

		if(m_BonusCount != null)
			m_BonusCount.Hide(true) ;

		int i = 0 ;

        // With total 7 and forward 3, startIndex is 4. With total 2 and forward 3, the difference
        // is -1, so startIndex is 5 - 1 = 4. With total equal to forward, it becomes 5 and wraps
        // to 0. In each case endIndex is startIndex + forward.
        startIndex = Math.Abs(total - forward);

        if (total - forward <= 0)
        {
            startIndex = 5 - (startIndex % 5);
            if (startIndex == 5)
                startIndex = 0;
        }
        endIndex = startIndex + forward;

        WordSlot slot = null;
        // 모든단어 숨기고 지울단어 보여준다
        for (int j = 0; j < m_wordCollectList.Count; j++)
        {
            // Slots without a WordSlot are skipped, but they still count toward j.
            slot = m_wordCollectList[j].GetComponent<WordSlot>();
            if (slot == null)
                continue;

            slot.OnEndClear = OnEndClearAnimation;
            slot.OnEndStamp = OnEndStampAnimation;
            slot.OnStartClear = OnStartClearAnimation;
            slot.OnStartStamp = OnStartStampAnimation;

            // For j >= 0 this expression equals j, so exactly the slots below startIndex (words
            // collected earlier) are shown.
            if (startIndex > ((j / 5) * 5 + j % 5))
            {
                slot.Show(true);
            }
            else
            {
                slot.Show(false);
            }

            // With startIndex 4 and forward 3, slots 4, 5 and 6 are stamped at delays 0, 0.3 and
            // 0.6 seconds, and slot 6 is marked LastWord.
            if (j >= startIndex && j < (endIndex))
            {
                if (i == forward - 1)
                {
                    slot.SlotType = WordSlot.eWordSlotType.LastWord;
                }
                else
                {
                    slot.SlotType = WordSlot.eWordSlotType.None;
                }
                slot.Stamp(0.3f * i);
                i++;
            }
        }
	}

	public void MissionClear(bool isAlbum)
	{
        // When the bonus count is visible and endIndex falls inside a row, this call only hides
        // the count and returns without clearing slots.
        if (!m_BonusCount.IsHidden() && endIndex % 5 != 0)
        {
            m_BonusCount.Hide(true);
            return;
        }

		int i = 0 ;
		WordSlot slot = null ;

        // 그리고 보여지는놈만 다시 지워준다.
        for (int j = m_wordCollectList.Count - 1; j >= 0; j--)
        {
    		// Visible slots are cleared from the end of the list backwards. The integer division
    		// gives delays of 0.25, 0.3, 0.45, 0.65 and 0.85 seconds for i = 0 to 4.
    		slot = m_wordCollectList[j].GetComponent<WordSlot>();
    		if(!m_wordCollectList[j].IsHidden() && slot != null)
    		{
    			slot.Clear(0.2f * i + (5 / (i+1))*0.05f);
    			i++;
    		}
        }
        
        m_BonusCount.Hide(true);
	}

	private void OnWordClearAnimationEnded(EZAnimation anim)
	{
        GameObject slot = anim.GetSubject() as GameObject;
		if(slot != null)
		{
            slot.GetComponent<PackedSprite>().Hide(true);
		}
	}

	private void OnStartStampAnimation(WordSlot slot)
	{
		// When a stamp starts a new row, the five slots of the previous row are hidden. At index 0
		// the loop starts at -5, fails the i >= 0 test and does nothing.
		if((slot.SlotIndex % 5) == 0)
		{
			WordSlot chageSlot = null ;
			for(int i = slot.SlotIndex - 5 ; i < slot.SlotIndex && i >= 0 ; i++)
			{
				chageSlot = m_wordCollectList[i].GetComponent<WordSlot>() ;
				if(chageSlot != null)
				{
					chageSlot.Show(false) ;
				}
			}
		}
	}

	IEnumerator OnMissionClear(WordSlot slot)
	{
		// Only a slot that ends a row triggers the collect effect, which runs over the last five
		// slots before endIndex. endIndex must therefore be at least 5, and those slots need a
		// WordSlot component.
		if((slot.SlotIndex + 1) % 5 == 0)
		{
            WordSlot collectSlot = null;
			m_WordCollectEffect.gameObject.SetActiveRecursively(true);
			m_WordCollectEffect.gameObject.animation.Play() ;
            for (int i = endIndex - 5; i < endIndex; i++)
            {
				collectSlot = m_wordCollectList[i].GetComponent<WordSlot>() ;
				collectSlot.CollectFinish();
            }
		}

		// The end delegate is called once, one second after the mission clear, and is then set to
		// null so a later stamp cannot call it again.
		yield return new WaitForSeconds(1) ;

		if(OnWordCollectAnimationEnd != null)
			OnWordCollectAnimationEnd(slot) ;

        OnWordCollectAnimationEnd = null;
	}

	private void OnEndStampAnimation(WordSlot slot)
	{
		// Slot 4 plays bonus frame 0, slot 9 plays frame 1, and so on, one frame per completed
		// row.
		if( (slot.SlotIndex + 1) % 5 == 0)
		{
			m_BonusCount.Hide(false) ;
			m_BonusCount.PlayAnim((slot.SlotIndex + 1) / 5 - 1);
		}

		if(slot.SlotType == WordSlot.eWordSlotType.LastWord)
		{
			// 마지막 단어 찍었으면 미션클리어와 에니메이션까지 플레이후
			if(OnWordCollectAnimationEnd != null)
			{
                // The mission-clear coroutine starts only for the LastWord slot, and only while an
                // end delegate is still set.
                StartCoroutine(OnMissionClear(slot));
			}
            
		}
	}

    public void TestMissionEnd()
    {
        // 마지막엔 슬롯하나를 넘겨준다(코르틴셋
        WordSlot slot = m_wordCollectList[m_wordCollectList.Count - 1].GetComponent<WordSlot>();
        // Passes the list's final slot. With a five-slot list that is index 4, which ends a row
        // and so triggers the collect effect.
        StartCoroutine(OnMissionClear(slot));
    }

	private void OnStartClearAnimation(WordSlot slot)
	{

	}

	private void OnEndClearAnimation(WordSlot slot)
	{
		
	}
}
