/*
 * Shows either the Christmas background alone or the regular background with all its decoration
 * sprites, depending on GlobalData.m_bChristmas. DoAwake applies the choice once, and UpdateState
 * can be called again to reapply it.
 */
using UnityEngine;

public class Background : UnityBehaviour
{
	public PackedSprite[]		m_DecoBackground;
	public PackedSprite			m_Background;
	public PackedSprite			m_ChristmasBackground;
	public GameObject			m_BackgroundAnimationObject;
	
	protected override void DoAwake()
	{
		UpdateState();
	}
	
	public void OnDisplayChanged( ScreenOrientation changedDisplay )
	{
	}
	
	public void UpdateState()
	{
		Debug.Log("------------------------------- UpdateState() ");
		
		if( GlobalData.Instance.m_bChristmas ){
			// Each sprite gets both Hide and active, so its visibility and active flag always
			// agree.
			m_ChristmasBackground.Hide(false);
			m_ChristmasBackground.active = true;

			m_Background.Hide(true);
			m_Background.active = false;
			for (int i = 0; i < m_DecoBackground.Length; ++i) {
				m_DecoBackground[i].Hide(true);
				m_DecoBackground[i].active = false;
			}
		}
		else{
			m_ChristmasBackground.Hide(true);
			m_ChristmasBackground.active = false;

			m_Background.Hide(false);
			m_Background.active = true;				
			for (int i = 0; i < m_DecoBackground.Length; ++i) {
				m_DecoBackground[i].Hide(false);
				m_DecoBackground[i].active = true;
			}
		}
	}
	public void SetBackgroundActive(bool beActive)
	{
		// The animation object is switched on or off recursively, independently of which
		// background is showing.
		m_BackgroundAnimationObject.SetActiveRecursively(beActive);
	}

}
