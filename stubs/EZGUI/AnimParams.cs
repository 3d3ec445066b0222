// Replacement of the EZ GUI toolkit for this project: AnimParams, one element (animation) of an EZTransition.
using UnityEngine;

public class AnimParams
{
	/// <summary>What the element animates (set by EZTransition.AddElement).</summary>
	public EZAnimation.ANIM_TYPE animType;
	public EZAnimation.ANIM_MODE mode = EZAnimation.ANIM_MODE.To;
	public EZAnimation.EASING_TYPE easing = EZAnimation.EASING_TYPE.Linear;
	public float duration;
	public float delay;
	/// <summary>OPACITY: the start alpha (By, FromTo) or the end alpha (To).</summary>
	public float floatVal;
	/// <summary>OPACITY: the end alpha (By, FromTo).</summary>
	public float floatVal2;

	public AnimParams( EZAnimation.ANIM_TYPE type )
	{
		animType = type;
	}
}
