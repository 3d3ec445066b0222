/*
 * Slides this recipe list on or off screen over 0.3 seconds with ExpoOut easing, and hides the
 * item selector whenever the list comes in.
 */
using Extentions;
using UnityEngine;


public class RecipeList : UnityBehaviour
{
	public GameObject m_objItemPrefab;
	private UIScrollList m_list;
	public ItemSelect m_select;
	private Vector3 m_defPosition = Vector3.zero;


	public void Init()
	{
		m_list = this.gameObject.GetComponent<UIScrollList>();
	}


	public void ScreenInOut(bool screenIn, bool bLeft)
	{
		if(screenIn) {
			m_select.gameObject.SetActiveRecursively(false);
			// The position saved on screen-in is the anchor for later calls; a screen-out before
			// any screen-in uses Vector3.zero.
			m_defPosition = this.transform.position;
			this.gameObject.active = true;
		}

		if(	GlobalData.Instance.CurrentDisplay == ScreenOrientation.Portrait) {
			// In portrait the sign (-1 for left, 1 otherwise) goes in the first direction argument
			// with 0 in the second; other orientations swap these.
			AnimateScreenInOut.Do(this.gameObject, 
				                  bLeft ? -1 : 1, 0, screenIn,
								  m_defPosition, ContentsControl.CONTENT_SIZE * 2,
								  EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ExpoOut),
								  0.3f, 0, null, null);
		}
		else {
			AnimateScreenInOut.Do(this.gameObject, 
								  0, bLeft ? -1 : 1, screenIn,
								  m_defPosition, ContentsControl.CONTENT_SIZE * 2,
								  EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ExpoOut),
				                  0.3f, 0, null, null);
		}
	}
}
