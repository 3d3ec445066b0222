/*
 * Provides the shared slide-in and slide-out behaviour for content panels. ScreenInOut activates
 * the object before an entering slide, then animates it relative to mDefPosition across
 * CONTENT_SIZE. When the animation ends it calls back OnActiveAnimEnd or OnDeactiveAnimEnd, and
 * subclasses may override these. The exit callback hides the panel and snaps it back to
 * mDefPosition, so every later slide starts from the same rest point. Subclasses must set
 * mDefPosition before the first slide.
 */
using UnityEngine;

public class ContentsPanelBase : UnityBehaviour
{
	public delegate void delegateAnimationEnd( bool bActive );

	protected Vector3 mDefPosition = Vector3.zero;
	protected delegateAnimationEnd	mAnimEndHandler	= null;

	#region External General Functions
	public void ScreenInOut( bool screenIn, bool bLeft, delegateAnimationEnd animEndHandler )
	{
		// Overwritten on every call, so only the handler from the latest slide is notified. A null
		// handler means no one is notified.
		mAnimEndHandler = animEndHandler;
		EZAnimation.CompletionDelegate cbAnimFinished = null;
		if( screenIn == true ) 
		{
			gameObject.SetActiveRecursively( true ); 
			cbAnimFinished = OnActiveAnimEnd;
		}
		else
		{
			cbAnimFinished = OnDeactiveAnimEnd;
		}

		// In portrait the panel moves along the first direction argument, and otherwise along the
		// second. In both cases bLeft gives -1 and the opposite gives +1, over 0.3 seconds.
		if(GlobalData.Instance.CurrentDisplay == ScreenOrientation.Portrait)
		{
			AnimateScreenInOut.Do( gameObject, ( bLeft == true ) ? -1.0f : 1.0f, 0.0f,
							screenIn, mDefPosition, ContentsControl.CONTENT_SIZE,
			                EZAnimation.GetInterpolator( EZAnimation.EASING_TYPE.InOut_Ease_Back ), 0.3f, 0.0f, null, cbAnimFinished );
		}
		else
		{
			
			AnimateScreenInOut.Do( gameObject, 0.0f, ( bLeft == true ) ? -1.0f : 1.0f,
							screenIn, mDefPosition, ContentsControl.CONTENT_SIZE,
			                EZAnimation.GetInterpolator( EZAnimation.EASING_TYPE.InOut_Ease_Back ), 0.3f, 0.0f, null, cbAnimFinished );
		}
	}

	protected virtual void OnActiveAnimEnd(EZAnimation anim)
	{
		if(mAnimEndHandler != null)
		{
			mAnimEndHandler( true );
		}
	}

	protected virtual void OnDeactiveAnimEnd(EZAnimation anim)
	{
		gameObject.SetActiveRecursively( false );
		// Restoring the rest position here keeps the next slide-in from starting where the last
		// slide-out left the panel.
		transform.position = mDefPosition;
		
		if(mAnimEndHandler != null)
		{
			mAnimEndHandler( false );
		}
	}

	public bool IsOpen() 
	{
		return gameObject.active; 
	}
	#endregion
}
