/*
 * Provides a base for selectable buttons, where subclasses override OnSelected, OnPostSelected and
 * EnableInput. Select and Unselect change state only when mSelected actually flips. Each then
 * calls OnSelected and afterwards OnPostSelected. With HighlightOnClick, Select disables input and
 * defers OnPostSelected until the EZButtonEffect highlight ends. BlockButton toggles the collider
 * and can fade the button, and Initialize runs once from DoStart.
 */
using UnityEngine;

[RequireComponent(typeof( EZButtonEffect))]
public class ButtonControl : UnityBehaviour
{
	public bool ButtonDisabled = false;
	public bool UseBlink = false;
	public bool HighlightOnClick = true;

	protected readonly string BTN_STATE_NORMAL = "Normal";
	protected readonly string BTN_STATE_ACTIVE = "Active";
			
	protected bool mSelected = false;
	protected bool mEnable = false;
	protected bool mStart = false;

	protected IUIObject mUIObject;
	
	bool mIsBlock;
	#region UnityEvent
	protected override void DoStart()
	{
		if(!mStart) {
			Initialize();
		}
	}
	#endregion
	
	public virtual void Clear() {
		mSelected = false;
		mEnable = false;
		mIsBlock = false;
	}

	public void BlockButton(bool block, bool fade)
	{
		// Repeating the current block state does nothing, so the fade is not replayed.
		if(block == mIsBlock)
			return;
		
		mIsBlock = block;
		
		Collider collider = gameObject.collider;
		if(collider != null) 
			collider.enabled = !block;
		
		if(fade) {
			// The fade runs to alpha 0.3 when blocking and back to 1 when unblocking.
			AnimateFadeAlpha.Do(gameObject, EZAnimation.ANIM_MODE.By, 1, (block ? 0.3f : 1), false, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0, 0, null, null);
		} 
	}
	
	public virtual void EnableInput(bool enable) {}
	private void OnHighlighted(bool isBeginEnd, object[] param)
	{
		if(!isBeginEnd) {
			EnableInput(true);
			
			// param[0] is the notify flag that BeginHighlight boxed into the parameter array.
			bool notify = (bool)param[0];
			OnPostSelected(true, notify);
		}
	}

	protected virtual void OnSelected(bool bSelect, bool notify) {}
	protected virtual void OnPostSelected(bool bSelect, bool notify) {}
	
	public void Select() {
		Select(true);
	}
	
	public void Select(bool notify) {
		// Selecting a button that is already selected does nothing, so the hooks never fire twice
		// in a row.
		if(mSelected) return;
		
		mSelected = true;
		OnSelected(true, notify);
		if(HighlightOnClick) 
			BeginHighlight(notify);
		else
			OnPostSelected(true, notify);
	}

	public void Unselect() {
		Unselect(true);
	}
	
	public void Unselect(bool notify) {
		if(!mSelected) return;
			
		mSelected = false;
		OnSelected(false, notify);
		OnPostSelected(false, notify);
	}
	
	private void BeginHighlight(bool notify) {
		EZButtonEffect ezeffect = gameObject.GetComponent<EZButtonEffect>();
		
		// If no EZButtonEffect is found, OnPostSelected is not called for this selection.
		if( null != ezeffect  ) {
			EnableInput(false);
			ezeffect.BeginHighlight(OnHighlighted, new object[]{notify});
		}
	}
	
	private void BeginBlink() {
		if(!mEnable) return;
		if(ButtonDisabled == false) return;
		if(UseBlink == false) return;
	}
	
	private void EndBlink() {
		if(ButtonDisabled == false) return;
		if(UseBlink == false) return;
	}
	
	public void SetEnable(bool bEnable) {
		// A button with ButtonDisabled set ignores SetEnable entirely.
		if(ButtonDisabled) return;
		
		BeginBlink();
		
		if(mUIObject != null)
			mUIObject.controlIsEnabled = bEnable;
			
		// Disabling a button also unselects it silently, with notify false.
		if( bEnable == false){
			Unselect(false);
			EndBlink();
		}
		
		mEnable = bEnable;
	}

	protected virtual void Initialize() {
		if(mStart) return;
		
		if(ButtonDisabled == true && mUIObject != null)
			mUIObject.controlIsEnabled = false;
		
		mStart = true;
	}
	
	public void InitEnable()
	{
		Collider collider = gameObject.collider;
		if(collider != null) 
			collider.enabled = true;
	}

}
