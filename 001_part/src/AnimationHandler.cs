/*
 * Forwards each AnimationEnd call to the OnAnimationEnd delegate, but only when one is assigned.
 */
using UnityEngine;

public class AnimationHandler : MonoBehaviour {
	
	void AnimationEnd() {
		if(null != OnAnimationEnd)
			OnAnimationEnd();
	}
	
	public delegate void AnimaitionEndDelegate();
	public AnimaitionEndDelegate OnAnimationEnd;
}
