using UnityEngine;
using MNS;
using static GlobalEnum;

// 정식계정 전환 유도 팝업
/// <summary>
/// Shown by the Play scene (ShowInduceFormalPopup), and in the lobby as the content of the
/// InduceFormal popup. Formal goes to the account tab of MyInfo.
/// </summary>
public class GUI_InduceFormalPopup : PopupBase
{
	public FT_Text			m_Title;
	public FT_Text			m_Text1;
	public FT_Text			m_Text2;

	public UIStateToggleBtn	m_tglToggle;
	public SimpleSprite		m_imgToggle;
	public	FT_Text			m_txtToggle;

	public	UIButton		m_btnFormal;
	public	UIButton		m_btnLater;
	public	GameObject		m_objPopup;

	public override void Init( delegateOnClicked handler )
	{
		base.Init( handler );
		Init();
	}

	public void Init()
	{
		m_Title.SetText(GlobalData.GetString(StringDataEnum.UITEXT.ALERT));
		m_Text1.SetText(GlobalData.GetString(StringDataEnum.POPUPTEXT.INDUCE_FORMAL_0));
		m_Text2.SetText(GlobalData.GetString(StringDataEnum.POPUPTEXT.INDUCE_FORMAL_1));
		// The toggle starts unchecked and its check image hidden, so the two agree until OnClicked
		// runs.
		m_tglToggle.SetToggleState("Unchecked");
		m_imgToggle.Hide(true);
		m_tglToggle.SetValueChangedDelegate(OnClicked);
		m_txtToggle.SetText(GlobalData.GetString(StringDataEnum.TUTORIALText.CHIP_IMPORMATION));

		m_btnFormal.SetValueChangedDelegate(OnClickedFormal);
		m_btnLater.SetValueChangedDelegate(OnClickedLater);
	}

	void OnClicked(IUIObject _Obj)
	{
		if(m_tglToggle.StateName == "Checked")
		{
			m_imgToggle.Hide(false);
		}
		else
		{
			m_imgToggle.Hide(true);
		}
	}

	public void Rotate(int nAngle)
	{
		m_objPopup.transform.localEulerAngles = new Vector3(0, 0, nAngle);
	}

	void OnClickedFormal(IUIObject _Obj)
	{
		// 앞으로 보지 보기 Check했으면
		if(m_tglToggle.StateName == "Checked")
		{
			GlobalData.Instance.ShowInduceFormal = false;			
		}
		// The selected home menu and contents are set before opening the lobby contents (or, in
		// play, loading the GUI sub-scene) so it opens on MyInfo.
		GlobalData.Instance.g_SelectedHome = HomeSub.MyInfo;
		GlobalData.Instance.g_ActiveContents = ContentsSub.MyInfo;
		GlobalData.Instance.g_SelectedMyInfo = MainMenus.MYINFO_Account;
		if( GUI_Main.Instanced() )
			GUI_Main.Instance.ActiveGUI( GUIType.MainContents, false );
		else
			O2Singleton<GUI_GamePlay>.Ptr.LoadSubScene(GUI_GamePlay.SubScene.GUI);

		// The popup is deactivated before Destroy because Destroy takes effect only at the end of
		// the frame.
		gameObject.SetActiveRecursively(false);
		Destroy(gameObject);
	}

	void OnClickedLater(IUIObject _Obj)
	{
		// 앞으로 보지 보기 Check했으면
		if(m_tglToggle.StateName == "Checked")
		{
			GlobalData.Instance.ShowInduceFormal = false;			
		}
		gameObject.SetActiveRecursively(false);
		Destroy(gameObject);
	}
}
