/*
 * Controls a single back/home button that fades in and out through named EZAnimate opacity
 * transitions. Initialize must run first: it registers the click delegate and the four transitions
 * that ActiveButton, DeactiveButton and Close play by name. ActiveButton places the button near
 * the screen edge and rotates it to the current orientation. It also shows the "Home" or "Back"
 * sprite, stores the handler and plays the timed or instant fade-in, depending on GlobalData's
 * animation option. A click plays the matching "_Active" sprite and then calls the stored handler
 * with mIsHome. With HighlightOnClick, that call waits until the highlight ends, and mEnableClick
 * blocks further clicks until then.
 */
using UnityEngine;

[RequireComponent(typeof(EZAnimate))]
public class BackButtonControl : UnityBehaviour
{
	public UIButton m_BackButton;
	public PackedSprite m_BackBtnSpriteText;
	public bool HighlightOnClick = true;
	
	public enum eBackBtnState
	{
		STATE_NONE = 0 ,
		STATE_BACK = 1 ,
		STATE_HOME = 2
	}
	
	public delegate void delegateClicked( bool isHome );
	delegateClicked mOnClicked;

	/// <summary>
	/// Initialize registers transitions under these four names, and the other methods play them by
	/// the same names, so the strings must stay in step.
	/// </summary>
	readonly string ACTIVE_ANIM_NAME = "_backbutton_active";
	readonly string DEACTIVE_ANIM_NAME = "_backbutton_deactive";
	readonly string IMMEDIATE_ACTIVE_ANIM_NAME = "_backbutton_immediate_active";
	readonly string IMMEDIATE_DEACTIVE_ANIM_NAME = "_backbutton_immediate_deactive";

	bool mIsHome = true;
	/// <summary>
	/// Cleared while the click highlight plays and set again when it ends; clicks meanwhile are
	/// ignored.
	/// </summary>
	bool mEnableClick = true;
	
	/// <summary>
	/// Base-size units; ActiveButton uses half of this value, scaled by CameraScale, as the inset
	/// from the edge.
	/// </summary>
	public static readonly float BACK_BUTTON_MARGIN = 150;
	//------------------------------------------------------------------------------
	public void Initialize()
	{
		m_BackButton.SetValueChangedDelegate( OnBackClicked );
		
		EZAnimate ezanim = gameObject.GetComponent<EZAnimate>();
		
		EZTransition anim = new EZTransition( ACTIVE_ANIM_NAME );
		
		AnimParams p;
		// Timed fade-in: an opacity element with floatVal 0 and floatVal2 1 over 0.3 s, linear.
		// The deactive transition swaps the two values.
		p = anim.AddElement( EZAnimation.ANIM_TYPE.OPACITY );
		p.duration = 0.3f;
		p.easing = EZAnimation.EASING_TYPE.Linear;
		p.mode = EZAnimation.ANIM_MODE.By;
		p.floatVal = 0.0f;
		p.floatVal2 = 1.0f;
		
		ezanim.AddTransition( anim );
		
		EZTransition anim2 = new EZTransition( DEACTIVE_ANIM_NAME );
		AnimParams p2;
		p2 = anim2.AddElement(EZAnimation.ANIM_TYPE.OPACITY);
		p2.duration = 0.3f;
		p2.easing = EZAnimation.EASING_TYPE.Linear;
		p2.mode = EZAnimation.ANIM_MODE.By;
		p2.floatVal = 1.0f;
		p2.floatVal2 = 0.0f;
		anim2.AddTransitionEndDelegate( OnDeactiveAnimEnd );
		
		ezanim.AddTransition( anim2 );
		
		// immediately //
		EZTransition anim3 = new EZTransition( IMMEDIATE_ACTIVE_ANIM_NAME );
		AnimParams p3;
		p3 = anim3.AddElement(EZAnimation.ANIM_TYPE.OPACITY);
		// Zero duration with Instant easing applies the same opacity change at once; these two
		// transitions are used when GlobalData.OptionAnimation is off.
		p3.duration = 0.0f;
		p3.easing = EZAnimation.EASING_TYPE.Instant;
		p3.mode = EZAnimation.ANIM_MODE.By;
		p3.floatVal = 0.0f;
		p3.floatVal2 = 1.0f;
		
		ezanim.AddTransition( anim3 );
		
		EZTransition anim4 = new EZTransition( IMMEDIATE_DEACTIVE_ANIM_NAME );
		AnimParams p4;
		p4 = anim4.AddElement(EZAnimation.ANIM_TYPE.OPACITY);
		p4.duration = 0.0f;
		p4.easing = EZAnimation.EASING_TYPE.Instant;
		p4.mode = EZAnimation.ANIM_MODE.By;
		p4.floatVal = 1.0f;
		p4.floatVal2 = 0.0f;
		anim4.AddTransitionEndDelegate( OnDeactiveAnimEnd );
		
		ezanim.AddTransition( anim4 );
	}
	//------------------------------------------------------------------------------

	public void Close()
	{
		EZAnimate ezanim = gameObject.GetComponent<EZAnimate>();
		ezanim.PlayAnim( DEACTIVE_ANIM_NAME );
	}

	//------------------------------------------------------------------------------
	void OnDeactiveAnimEnd(EZTransition trans)
	{
	
	}
	//------------------------------------------------------------------------------

	private void BeginHighlight()
	{
		//---------------------------------------------------------
		mEnableClick = false;
		//---------------------------------------------------------
		EZButtonEffect ezeffect = m_BackButton.GetComponent<EZButtonEffect>();
		// OnHighlightEnd receives the highlight callbacks; no extra parameters are passed.
		ezeffect.BeginHighlight(OnHighlightEnd, null);	
	}
	private void OnHighlightEnd(bool isBeginEnd, object[] param)
	{
		// The handler runs only on the false isBeginEnd callback, so it fires after the highlight,
		// and clicks become possible again at that moment.
		if(!isBeginEnd) {
			mEnableClick = true;
			CallClickedHandler();
		}
	}
	
	public void ActiveButton( bool bUseBack , delegateClicked handler )
	{
		// The bool overload never produces STATE_NONE: true maps to STATE_BACK and false maps to
		// STATE_HOME.
		if ( true == bUseBack )
			ActiveButton( eBackBtnState.STATE_BACK , handler);
		else
			ActiveButton( eBackBtnState.STATE_HOME , handler);
	}

	public void ActiveButton( eBackBtnState state , delegateClicked handler) 
	{
		// STATE_NONE turns off the button effect's GameObject and fades out. It returns before
		// mIsHome or the handler change, so a later click would still report the previous state.
		if ( eBackBtnState.STATE_NONE == state  )
		{
			EZButtonEffect ezeffect = m_BackButton.GetComponent<EZButtonEffect>();
			ezeffect.gameObject.active = false;
			DeactiveButton();	
			
			Debug.Log("Home Active Button - : STATE_NONE");
			return;
		}

		mIsHome = false;
		if(state == eBackBtnState.STATE_HOME) 
			mIsHome = true;		
		//----------------------------------------------
		// set position
		Vector3 localPos = this.transform.localPosition;
		// x is the smaller screen side and y is the smaller base side scaled by CameraScale. vgap
		// starts at minus half the screen and moves inward by half of any surplus. Example: a
		// 768×1024 screen with base 640×960 at scale 1 gives x=768 and y=640, so vgap = -384 + 64
		// = -320. Adding the 75 margin gives -245, which is then multiplied by the perspective
		// scale.
		float x = Mathf.Min(Screen.height, Screen.width);
		float y = Mathf.Min(EZCamera.StaticBaseSize.y, EZCamera.StaticBaseSize.x) * EZCamera.CameraScale;
		float vgap =  x * -0.5f;        
		if(x > y)
			vgap += (x - y) * 0.5f;
		localPos.x = (vgap+ (BACK_BUTTON_MARGIN * 0.5f * EZCamera.CameraScale)) * EZCamera.GetPerspectiveScale(transform.position.z);
		this.transform.localPosition = localPos;

		var localAngle = this.transform.localEulerAngles;
		// The button's z rotation follows the orientation angle kept in GlobalData.
		localAngle.z = GlobalData.Instance.GetOrientationAngle();
		this.transform.localEulerAngles = localAngle;

		gameObject.SetActiveRecursively(true);
		//----------------------------------------------
		m_BackBtnSpriteText.PlayAnim(mIsHome ? "Home" : "Back");
		// Each activation replaces the handler; CallClickedHandler later passes it true for home
		// and false for back.
		mOnClicked = handler;

		EZAnimate ezanim = gameObject.GetComponent<EZAnimate>();
		// The fade-in is timed or instant according to the user's animation option; DeactiveButton
		// makes the same choice for the fade-out.
		if(GlobalData.Instance.OptionAnimation)
			ezanim.PlayAnim(ACTIVE_ANIM_NAME);
		else
			ezanim.PlayAnim(IMMEDIATE_ACTIVE_ANIM_NAME);
	}
	
	public void DeactiveButton()
	{
		Debug.Log("Deactivve Button!!");
		
		EZAnimate ezanim = gameObject.GetComponent<EZAnimate>();
		if(GlobalData.Instance.OptionAnimation)
			ezanim.PlayAnim(DEACTIVE_ANIM_NAME);
		else
			ezanim.PlayAnim(IMMEDIATE_DEACTIVE_ANIM_NAME);
	}

	private void CallClickedHandler()
	{
		// With no handler assigned, a click only changes the sprite and, if enabled, plays the
		// highlight.
		if( null != mOnClicked )
			mOnClicked(mIsHome);
	}

	private void OnHomeCliced(IUIObject obj)
	{
		// Clicks are ignored while BeginHighlight has cleared mEnableClick.
		if( !mEnableClick )
			return;
		m_BackBtnSpriteText.PlayAnim(mIsHome ? "Home_Active" : "Back_Active");
		// Without the highlight, the handler is called immediately and mEnableClick never changes.
		if( HighlightOnClick )
			BeginHighlight();
		else
			CallClickedHandler();

		Debug.Log("???????? ????????.");

	}
	
	private void OnBackClicked(IUIObject obj)
	{
		// Clicks are ignored while a highlight is still running.
		if( !mEnableClick )
			return;
		m_BackBtnSpriteText.PlayAnim(mIsHome ? "Home_Active" : "Back_Active");
		if( HighlightOnClick )
			BeginHighlight();
		else
			CallClickedHandler();
	}
}
