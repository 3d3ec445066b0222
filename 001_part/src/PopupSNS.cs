/*
 * Builds and runs a one-button share popup for either Facebook or Twitter. Show instantiates the
 * prefab, sets the service flag and the params, then calls Init with a handler that destroys the
 * popup. Init reads mParams[0] as the message kind and formats the on-screen text from the
 * following params. OnContentClicked formats the post text from the same params, then either posts
 * through the matching helper or asks it to authorize. Each frame, Update sets each label sprite's
 * state from its button's pressed state.
 */
using UnityEngine;

public class PopupSNS : PopupBase
{
	public FT_Text			m_text;
	public StringDataEnum.SNSText nType;
	public UIButton			FacebookButton;
	public PackedSprite		FaceBookText;
	public UIButton			TwitterButton;
	public PackedSprite		TwitterText;

	private bool			m_bFacebook = true;

	/// <summary>
	/// Opens the share popup of the Play scene (NotePrefabs/PopupSNS) with the button of one service;
	/// param is the layout Init reads. The popup closes once its button is pressed.
	/// </summary>
	public static void Show(bool bFacebook, params object[] param)
	{
		GameObject popup = (GameObject)Object.Instantiate(Resources.Load(GUI_GamePlay.PREFABS_RESOURCE_PATH + "/PopupSNS"));
		PopupSNS sns = popup.GetComponent<PopupSNS>();
		// Init reads m_bFacebook to choose the visible button, so it must be set before Init runs.
		sns.m_bFacebook = bFacebook;
		// This has to come before Init, which casts the params by position.
		sns.UpdateParam(param);
		sns.Init(index => Destroy(popup));
	}

	public override void Init(delegateOnClicked handler)
	{
		// Only one service is visible. With bFacebook false, the Facebook button is deactivated,
		// FaceBookText is hidden and the Twitter pair is shown.
		FacebookButton.gameObject.SetActiveRecursively(m_bFacebook);
		TwitterButton.gameObject.SetActiveRecursively(!m_bFacebook);
		FaceBookText.Hide(!m_bFacebook);
		TwitterText.Hide(m_bFacebook);
		// Both buttons are wired even though one is inactive. The index passed here is how
		// OnContentClicked tells the services apart.
		FacebookButton.SetValueChangedDelegate(obj => OnContentClicked(0));
		TwitterButton.SetValueChangedDelegate(obj => OnContentClicked(1));

		SetTitle(GlobalData.GetString(StringDataEnum.POPUPTEXT.SNS_TITLE));

		// mParams[0] must be a boxed SNSText or the cast throws. Any kind not listed falls to the
		// NEW_RECORD branch, which needs only mParams[1].
		nType = (StringDataEnum.SNSText)mParams[0];

		switch( nType )
		{
		case StringDataEnum.SNSText.NEW_RANK:
			{
				string strName = (string)mParams[1];
				// Param layout by kind: [1] is a string for every kind, and [2] is a boxed int
				// rank for NEW_RANK and CHANGE_RANK. [3] is a boxed int score only for
				// CHANGE_RANK. Unboxing needs exactly int, so a boxed long or short throws here.
				int nRank = (int)mParams[2];
				m_text.SetText(string.Format(GlobalData.GetString(StringDataEnum.POPUPTEXT.SNS_NEW_RANK), strName, nRank));
			} break;
		case StringDataEnum.SNSText.CHANGE_RANK:
			{
				string strName = (string)mParams[1];
				int nRank = (int)mParams[2];
				int nScore = (int)mParams[3];
				m_text.SetText(string.Format(GlobalData.GetString(StringDataEnum.POPUPTEXT.SNS_CHANG_RANK), strName, nRank, nScore));
				Debug.LogError("DEBUG_TAG");
			} break;
		case StringDataEnum.SNSText.S_RANK:
			{
				string strName = (string)mParams[1];
				m_text.SetText(string.Format(GlobalData.GetString(StringDataEnum.POPUPTEXT.SNS_S_RANK), strName));
			} break;
		case StringDataEnum.SNSText.PERFECT:
			{
				string strName = (string)mParams[1];
				m_text.SetText(string.Format(GlobalData.GetString(StringDataEnum.POPUPTEXT.SNS_PERFECT), strName));
			} break;
		case StringDataEnum.SNSText.NEW_RECORD:
		default: 
			{
				string strName = (string)mParams[1];
				m_text.SetText(string.Format(GlobalData.GetString(StringDataEnum.POPUPTEXT.SNS_NEW_RECORD), strName));
			} break;
			
		}

		base.Init(handler);
	}

	protected override void OnContentClicked(int index)
	{
		string strName = string.Empty;

		switch( nType )
		{
		case StringDataEnum.SNSText.NEW_RANK:
			{
				string strDistance = (string)mParams[1];
				int nRank = (int)mParams[2];
				// The same params are formatted again, but with the SNSText strings instead of the
				// POPUPTEXT ones, so the posted text can differ from what the popup shows.
				strName = string.Format(GlobalData.GetString(StringDataEnum.SNSText.NEW_RANK), strDistance, nRank);
			} break;	
		case StringDataEnum.SNSText.CHANGE_RANK:
			{
				string strDistance = (string)mParams[1];
				int nRank = (int)mParams[2];
				int nScore = (int)mParams[3];
				strName = string.Format(GlobalData.GetString(StringDataEnum.SNSText.CHANGE_RANK), strDistance, nRank, nScore);
			} break;
		case StringDataEnum.SNSText.S_RANK:
			{
				string strDistance = (string)mParams[1];
				strName = string.Format(GlobalData.GetString(StringDataEnum.SNSText.S_RANK), strDistance);
			} break;
		case StringDataEnum.SNSText.PERFECT:
			{
				string strDistance = (string)mParams[1];
				strName = string.Format(GlobalData.GetString(StringDataEnum.SNSText.PERFECT), strDistance);
			} break;
		case StringDataEnum.SNSText.NEW_RECORD:
		default: 
			{
				string strDistance = (string)mParams[1];
				strName = string.Format(GlobalData.GetString(StringDataEnum.SNSText.NEW_RECORD), strDistance);
			} break;
			
		}

		// The caption takes no arguments. Only the Facebook post uses it.
		string strCaption = string.Format(GlobalData.GetString(StringDataEnum.SNSText.CAPTION));
		// Random.Range with ints excludes the upper bound, so rand is 0 to 2 and picks
		// DESCRIPTION_TYPE1, DESCRIPTION_TYPE1+1 or DESCRIPTION_TYPE1+2. The enum values after
		// DESCRIPTION_TYPE1 must stay in that order.
		int rand = UnityEngine.Random.Range( 0, 3 );
		string strBottomText = string.Format(GlobalData.GetString(StringDataEnum.SNSText.DESCRIPTION_TYPE1 + rand));

		// Index 0 is the Facebook button, 1 the Twitter one. A service the player is not logged in to
		// gets no post: the device is asked to log in instead.
		if (index == 0)
		{
			if (SOLVETRA_Facebook_Helper.Instance.IsAuthorized())
				SOLVETRA_Facebook_Helper.Instance.Post(strName, strCaption, strBottomText);
			else
				SOLVETRA_Facebook_Helper.Instance.Authorize();
		}
		else
		{
			if (SOLVETRA_Twitter_Helper.Instance.IsAuthorized())
				SOLVETRA_Twitter_Helper.Instance.Post(strName + " " + strBottomText);
			else
				SOLVETRA_Twitter_Helper.Instance.Authorize();
		}

		// This runs whether a post was sent or only authorization was requested.
		base.OnContentClicked(index);
	}

	protected void Update()
	{
		try
		{
			// Frame work is skipped while the global allow flag is off. Any exception is passed to
			// HandleException rather than leaving Update.
			if(UnityBehaviour.MonoBehaviourUpdateAllow == true)
			{
				DoUpdate();
			}
		}
		catch( System.Exception error )
		{
			UnityBehaviour.HandleException( error );
		}
	}

	override protected void DoUpdate()
	{
		// Label state 1 is the pressed look and 0 the normal look. It is re-set every frame, so it
		// follows the button exactly.
		if( FacebookButton.controlState == UIButton.CONTROL_STATE.ACTIVE )
		{
			FaceBookText.SetState(1);
		}
		else
		{
			FaceBookText.SetState(0);
		}

		if( TwitterButton.controlState == UIButton.CONTROL_STATE.ACTIVE )
		{
			TwitterText.SetState(1);
		}
		else
		{
			TwitterText.SetState(0);
		}
	}
}
