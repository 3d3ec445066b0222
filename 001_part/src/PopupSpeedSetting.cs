/*
 * Lets the player set a speed option from 1 to MAX_SPEED with up and down buttons. The value lives
 * in GlobalData.Instance.OptionSpeed and is shown as animation index speed minus one.
 */
using UnityEngine;

public class PopupSpeedSetting : PopupBase 
{

	public PackedSprite m_SpeedText;

	public PackedSprite m_UpArrow;
	public PackedSprite m_DownArrow;

	public UIButton m_btnUp;
	public UIButton m_btnDown;

	private UIButton.CONTROL_STATE mUpState;
	private UIButton.CONTROL_STATE mDownState;


	/// <summary>
	/// Upper bound for the clamp in ChangeSpeed.
	/// </summary>
	private readonly int MAX_SPEED = 8;

	public override void Init(delegateOnClicked handler)
	{
		base.Init(handler);
		m_UpArrow.PlayAnim("Normal");
		m_DownArrow.PlayAnim("Normal");

		m_btnUp.SetValueChangedDelegate(OnClickUP);
		m_btnDown.SetValueChangedDelegate(OnClickDown);

		mTitle = GlobalData.GetString(StringDataEnum.SubMenus.SpeedSelect);
		// The speed sprite's animations are indexed from 0, so speed 1 shows animation 0 and speed
		// 8 shows animation 7.
		m_SpeedText.PlayAnim(GlobalData.Instance.OptionSpeed - 1);
	}

	private void OnClickUP(IUIObject _Obj)
	{
		ChangeSpeed(m_UpArrow,1);
	}
	private void OnClickDown(IUIObject _Obj)
	{
		ChangeSpeed(m_DownArrow,-1);
	}

	private void ChangeSpeed(PackedSprite _imgArrow,int _nAddSpeed)
	{
		Debug.Log("ChangeSpeed");
		int nSpeed = GlobalData.Instance.OptionSpeed;
		_imgArrow.PlayAnim("Active");
		nSpeed += _nAddSpeed;
		// The value is clamped to 1..MAX_SPEED. At 8, pressing up gives 9, which is stored as 8.
		// At 1, pressing down gives 0, which is stored as 1.
		GlobalData.Instance.OptionSpeed = Mathf.Clamp(nSpeed,1,MAX_SPEED);
		m_SpeedText.PlayAnim(GlobalData.Instance.OptionSpeed -1);
	}


	protected void Update()
	{
		try
		{
			DoUpdate();
		}
		catch( System.Exception error )
		{
			UnityBehaviour.HandleException( error );
		}
	}

	override protected void DoUpdate()
	{

		// Animations restart only when a button's state changes. The cached state starts at the
		// enum's default value.
		if (mUpState != m_btnUp.controlState)
		{
			mUpState = m_btnUp.controlState;
			if (mUpState == UIButton.CONTROL_STATE.ACTIVE)
			{
				m_UpArrow.PlayAnim("Active");
			}
			else
			{
				m_UpArrow.PlayAnim("Normal");
			}
		}

		if (mDownState != m_btnDown.controlState)
		{
			mDownState = m_btnDown.controlState;
			if (mDownState == UIButton.CONTROL_STATE.ACTIVE)
			{
				m_DownArrow.PlayAnim("Active");
			}
			else
			{
				m_DownArrow.PlayAnim("Normal");
			}
		}
	


	}
}
