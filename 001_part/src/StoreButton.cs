/*
 * Maps a product ID to a product kind, display name and amount using the button's store type,
 * fills the button's labels in UpdateInfo, and starts a purchase on click. A click goes through
 * OnClicked, may wait for the highlight effect to end, and then reaches DoAction. DoAction shows a
 * purchase-method popup when web purchase is on and the country passes IsShowPurchaseSelect;
 * otherwise it calls AppPurchaseSelect. The in-app path either shows a confirmation popup whose OK
 * sends the payment request, or requests payment at once. WebPurchaseSelect instead opens a
 * country-specific URL. UpdateInfo must run before a click, because DoAction refuses an UNKNOWN
 * productType.
 */
using UnityEngine;
using System;

public class StoreButton : UnityBehaviour
{
	/// <summary>
	/// These names double as animation names for m_Icon: UpdateInfo plays the animation named by
	/// productType.ToString(), for example "GEM_BAG". UNKNOWN is the value until a product ID
	/// matches.
	/// </summary>
	public enum ProductType
	{
		CASH_CLIP,
		CASH_BAG,
		CASH_BRIEFCASE,
		CASH_TRUNK,
		POINT_CLIP,
		POINT_BAG,
		POINT_BRIEFCASE,
		POINT_TRUNK,
		GEM_CLIP,
		GEM_BAG,
		GEM_BRIEFCASE,
		GEM_TRUNK,
		TICKET_7DAY_MUSICPASS,
		TICKET_30DAY_MUSICPASS,
		UNKNOWN,
	};

	/// <summary>
	/// Chooses which product-ID table UpdateItemType searches. For Cash it assigns nothing, and
	/// AppPurchaseSelect proceeds only for Point, Item and Gem.
	/// </summary>
	public enum StoreType
	{
		Cash,
		Gem,
		Item,
		Point
	}


	public StoreType	m_StoreType;

	public FT_Text		m_PriceText;
	public FT_Text		m_NameText;
	public FT_Text		m_AmountText;
	/// <summary>
	/// The amount labels are filled only when both m_txtData and m_txtEventData are assigned. In
	/// that case the two unit labels must be assigned too, because zero values clear them.
	/// </summary>
	public FT_Text		m_txtData;
	public FT_Text		m_txtDataUnit;
	public FT_Text		m_txtEventData;
	public FT_Text		m_txtEventDataUnit;
	public PackedSprite		m_Icon;

	/// <summary>
	/// These three fields keep the result of the last matching UpdateItemType call. An ID that
	/// matches no case leaves the previous type, name and amount in place, and only Point products
	/// set productAmount.
	/// </summary>
	private ProductType	productType				= ProductType.UNKNOWN;
	private string 		productName				= string.Empty;
	private string 		productAmount			= string.Empty;
	private float  		mPrice					= 0;
	/// <summary>
	/// The ID and price stored here are what the later purchase request and confirmation popup use,
	/// not the labels.
	/// </summary>
	protected string 		mProductId				= string.Empty;

	public string 			Country					= string.Empty;

	/// <summary>
	/// Format templates with {0} as the nickname, {1} as the item type code and {2} as the item
	/// value code, filled by WebPurchaseSelect. GetPurchaseURL returns the second template for the
	/// listed non-KR countries.
	/// </summary>
	private static readonly string m_purchaseURL_KR 				= "http://pay.store.example/step3.php?payBYClient=ObroRelU&usernick={0}&itemtype={1}&itemvalue={2}";
	private static readonly string m_purchaseURL_SouthEastAsia 	= "http://gpay.store.example/step3.php?payBYClient=ObroRelU&usernick={0}&itemtype={1}&itemvalue={2}";

	/// <summary>
	/// The same GameObject must carry a UIButton, otherwise scBtn is null and registering OnClicked
	/// throws.
	/// </summary>
	protected override void DoStart ()
	{
		// for easIUI
		UIButton scBtn = gameObject.GetComponent<UIButton>();
		scBtn.SetValueChangedDelegate(OnClicked);
	}


	/// <summary>
	/// Stores the ID and price, resolves the product through UpdateItemType, and changes the labels
	/// only when the type is known. An unmatched ID leaves every label with its earlier text, while
	/// the new ID and price are still stored.
	/// </summary>
	public void UpdateInfo( string _strProductID, float _fPrice, int _nData, int _nEventData)
	{
		mProductId 		= _strProductID;
		mPrice 			= _fPrice;

		UpdateItemType(mProductId, _nData);

		if ( ProductType.UNKNOWN != productType)
		{
			m_Icon.PlayAnim(productType.ToString());

			Debug.Log("******** Item Name : " + productName);

			m_NameText.SetText(productName);
			if (m_AmountText != null)
			{
				m_AmountText.SetText(productAmount);
			}

			// For these store identifiers the price is formatted as ko-KR currency, so 1100
			// becomes "₩1,100" with no decimals. All other identifiers go through
			// PBX_Text.ConvertCurrency.
			if (_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.Tstore ||
				_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.OllehMarket ||
				_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.Pantech ||
				_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.OuterLocal ||
				_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.LGUPlus )
			{
				System.Globalization.CultureInfo objCultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("ko-KR");
				m_PriceText.SetText (_fPrice.ToString("C",objCultureInfo.NumberFormat));
			}
			else
			{
				m_PriceText.SetText (PBX_Text.ConvertCurrency(_fPrice));
			}

			// The numbers are written first and then blanked when zero, so a zero value hides both
			// the number and its unit. For example, data 500 with event 0 shows "500" and no "+"
			// bonus, while event 50 would show "+50".
			if ( m_txtData != null && m_txtEventData != null )
			{
				m_txtData.SetText( PBX_Text.ConvertNumberTo3DigitComma(_nData) );
				m_txtEventData.SetText( string.Format( "+{0}", PBX_Text.ConvertNumberTo3DigitComma(_nEventData) ) );
				if (_nData == 0)
				{
					m_txtData.SetText(string.Empty);
					m_txtDataUnit.SetText(string.Empty);
				}
				if (_nEventData == 0)
				{
					m_txtEventData.SetText(string.Empty);
					m_txtEventDataUnit.SetText(string.Empty);
				}
			}
		}
	}

	/// <summary>
	/// Fills the buttons in order with the products of a shop list; the buttons left over are hidden.
	/// </summary>
	public static void UpdateButtons( StoreButton[] buttons, System.Collections.Generic.List<ShopCashItem> items )
	{
		// Each index decides its own visibility. With 3 items and 5 buttons, buttons 0-2 are shown
		// and filled and buttons 3-4 are hidden. Items beyond buttons.Length are ignored, and a
		// hidden button keeps its previous product fields.
		for ( int i = 0; i < buttons.Length; ++i )
		{
			buttons[i].gameObject.SetActiveRecursively( i < items.Count );
			if ( i < items.Count )
			{
				buttons[i].UpdateInfo( items[i].product_id, items[i].price, items[i].data, items[i].event_data );
			}
		}
	}

	/// <summary>
	/// When the GameObject has an EZButtonEffect, the action is deferred until the highlight
	/// callback; without one it runs immediately.
	/// </summary>
	void OnClicked(IUIObject obj)
	{
		// Highlight Effect
		EZButtonEffect scBtnEff = gameObject.GetComponent<EZButtonEffect>();

		if ( scBtnEff != null )
		{
			scBtnEff.BeginHighlight(OnEffectAnimEnd, null);
		}
		else
		{
			DoAction();
		}
	}

	/// <summary>
	/// DoAction runs only when isBeginEnd is false.
	/// </summary>
	void OnEffectAnimEnd( bool isBeginEnd, object[] param)
	{
		if ( !isBeginEnd )
		{
			DoAction();
		}
	}

	/// <summary>
	/// Web purchasing needs both the server flag and a country accepted by IsShowPurchaseSelect.
	/// The PurchaseSelect popup receives this button as its last argument; otherwise the in-app
	/// path runs directly.
	/// </summary>
	protected virtual void DoAction()
	{
		if ( ProductType.UNKNOWN == productType )
		{
			Debug.LogWarning("******** ProductType.UNKNOWN!");
			return;
		}

        if ( NetworkData.Instance.isWebPurchase &&
			IsShowPurchaseSelect(NetworkData.Instance.ownCountry) )
        {
        	GUI_Main.Instance.Popup(PopupControl.Kind.PurchaseSelect, Vector3.zero, null, null, this);
        }
        else
        {
        	AppPurchaseSelect();
        }
	}

	/// <summary>
	/// Input is blocked with an indicator only on iPhone, and OnPurchaseCancel releases it. For
	/// Tstore, or an identifier of 0, a confirmation popup comes first; any other store requests
	/// payment immediately without one.
	/// </summary>
	public void AppPurchaseSelect()
	{
		if (StoreType.Point == m_StoreType ||
			StoreType.Item == m_StoreType ||
			StoreType.Gem == m_StoreType)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				BlockInput(true, true);

			if (_ObroRelU_Application.Instance.GetAppIdentifier() == ApplicationIdentifier.Tstore ||
				_ObroRelU_Application.Instance.GetAppIdentifier() == 0)
			{
				ShowPurchaseConfirmPopup(productName, mPrice);
			}
			else
			{
				SOLVETRA_IAP_Helper.Instance.IAPRequestPayment(mProductId, NetworkData.Instance.UserIndex);
			}
		}
	}

	/// <summary>
	/// Translates productType into the two numeric codes for the URL template. For example, GEM_BAG
	/// gives type 2 and value 2, and the 7-day pass gives value 2 while the 30-day pass gives value
	/// 1. Any type outside the switch, such as a cash product, sends 0 and 0.
	/// </summary>
	public void WebPurchaseSelect()
	{
		// 2. 웹 결제
		int nItemType= 0;
		int nItemValue = 0;
		switch(productType)
		{
		case ProductType.POINT_CLIP			: nItemType = 1; nItemValue = 1; break;
		case ProductType.POINT_BAG			: nItemType = 1; nItemValue = 2; break;
		case ProductType.POINT_BRIEFCASE	: nItemType = 1; nItemValue = 3; break;
		case ProductType.POINT_TRUNK		: nItemType = 1; nItemValue = 4; break;
		case ProductType.GEM_CLIP			: nItemType = 2; nItemValue = 1; break;
		case ProductType.GEM_BAG			: nItemType = 2; nItemValue = 2; break;
		case ProductType.GEM_BRIEFCASE		: nItemType = 2; nItemValue = 3; break;
		case ProductType.GEM_TRUNK			: nItemType = 2; nItemValue = 4; break;
		case ProductType.TICKET_7DAY_MUSICPASS	: nItemType = 3; nItemValue = 2; break;
		case ProductType.TICKET_30DAY_MUSICPASS	: nItemType = 3; nItemValue = 1; break;
		}

		// The template comes from the user's country, and string.Format fills in the nickname and
		// the two codes as decimal strings.
		Application.OpenURL( string.Format( GetPurchaseURL(NetworkData.Instance.ownCountry), NetworkData.Instance.UserNickname, nItemType.ToString(), nItemValue.ToString() ) );
	}

	/// <summary>
	/// Uses GUI_Main's input block when GUI_Main exists. Otherwise it falls back to the native
	/// loading view, which shows or hides and ignores withIndicator.
	/// </summary>
	void BlockInput(bool bShow, bool withIndicator)
	{
		if (null != GUI_Main.Instance)
		{
			GUI_Main.Instance.BlockInput( bShow, withIndicator, true );
		}
		else
		{
			if (bShow)
				SOLVETRA_NativeViewHelper.Instance.ShowLoadingView();
			else
				SOLVETRA_NativeViewHelper.Instance.HideLoadingView();
		}
	}

	void OnPurchaseNotify(int btnIndex, PopupControl.Kind kind)
	{
		if (btnIndex == 1)		// Ok
		{
		}
	}

	/// <summary>
	/// Builds the confirmation text from the localized PURCHASE_CONFIRM format, the product name
	/// and the formatted price. Without GUI_Main it uses GUI_GamePlay's mission alert, which calls
	/// OnPurchaseCancel or OnPurchaseOk directly instead of passing a button index.
	/// </summary>
	public void ShowPurchaseConfirmPopup(string name, float fPrice)
	{
		// 결제 확인 메시지
		string strFormat = string.Empty;
		if (_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.Tstore ||
			_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.OllehMarket ||
			_ObroRelU_Application.Instance.identifier == ApplicationIdentifier.Pantech )
		{
			System.Globalization.CultureInfo objCultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("ko-KR");
			strFormat = fPrice.ToString("C", objCultureInfo.NumberFormat);
		}
		else
		{
			strFormat = PBX_Text.ConvertCurrency(fPrice);
		}
		string strInfomation = string.Format(GlobalData.GetString(StringDataEnum.AlertMsg.PURCHASE_CONFIRM), name, strFormat );
		AlertData objAlertData = new AlertData (string.Empty, strInfomation, GlobalData.GetString(StringDataEnum.UITEXT.CANCEL));
		objAlertData.ButtonText2 = GlobalData.GetString(StringDataEnum.UITEXT.OK);

		if (GUI_Main.Instance != null)
		{
			GUI_Main.Instance.Popup(PopupControl.Kind.Alert, Vector3.zero, OnPurchaseConfirmPopup, objAlertData);
		}
		else
		{
			GUI_GamePlay.Ptr.ShowMissionAlertPopup
					( OnPurchaseCancel, OnPurchaseOk
					, string.Empty, strInfomation
					, string.Empty, GlobalData.GetString(StringDataEnum.UITEXT.CANCEL), GlobalData.GetString(StringDataEnum.UITEXT.OK)
					);
		}
	}

	/// <summary>
	/// OnPurchaseComplete is subscribed before the payment request is sent, so the completion event
	/// reaches it. OnPurchaseComplete later clears the delegate.
	/// </summary>
	void OnPurchaseOk()
	{
		// IAP 결제 등록 및 요청

		SOLVETRA_IAP.delegateOnAllPurchaseCompleted += OnPurchaseComplete;
		SOLVETRA_IAP_Helper.Instance.IAPRequestPayment(mProductId, NetworkData.Instance.UserIndex);
	}

	void OnPurchaseCancel()
	{
		BlockInput(false, false);
	}

	/// <summary>
	/// Button index 1 counts as OK; every other index cancels and releases the input block.
	/// </summary>
	void OnPurchaseConfirmPopup(int btnIndex, PopupControl.Kind type)
	{
		if (1 == btnIndex)		// Ok.
		{
			OnPurchaseOk();
		}
		else					// Cancel
		{
			OnPurchaseCancel();
		}
	}

	/// <summary>
	/// Each case lists one product under several store-specific IDs. A match sets productType and a
	/// name in Korean when the language is KO, or in English otherwise. An ID that is not listed,
	/// or a Cash store type, changes nothing.
	/// </summary>
	void UpdateItemType( string product_id, int nData)
	{
		if (m_StoreType == StoreType.Point)
		{
switch(product_id)
{
case "kr.co.cyrotix.o2jamu.POINT_CLIP":				case "0900593204":	case "cash.point_clip":			case "I100001739":	case "000000066305":	case"1000012242":	// 포인트 묶음
	productType = ProductType.POINT_CLIP;
	if ( FT_Manager.Language == MNS.LocalizeType.KO )
		productName = "포인트 묶음";
	else
		productName = "POINT CLIP";
	productAmount = "100 POINT";
	break;
case "kr.co.cyrotix.o2jamu.POINT_BAG":				case "0900606977":	case "cash.point_bag":			case "I100001738":	case "000000066306":	case"1000012243":	// 포인트 주머니
	productType = ProductType.POINT_BAG;
	if ( FT_Manager.Language == MNS.LocalizeType.KO )
		productName = "포인트 주머니";
	else
		productName = "POINT BAG";
	productAmount = "300 + 30 POINT";
	break;
case "kr.co.cyrotix.o2jamu.POINT_BRIEFCASE":		case "0900594898":	case "cash.point_briefcase":	case "I100001737":	case "000000066307":	case"1000012244":	// 포인트 가방
	productType = ProductType.POINT_BRIEFCASE;
	if ( FT_Manager.Language == MNS.LocalizeType.KO )
		productName = "포인트 가방";
	else
		productName = "POINT BRIEFCASE";
	productAmount = "500 + 100 POINT";
	break;
case "kr.co.cyrotix.o2jamu.POINT_TRUNK":			case "0900606978":	case "cash.point_trunk":		case "I100001736":	case "000000066308":	case"1000012245":	// 포인트 더미
	productType = ProductType.POINT_TRUNK;
	if ( FT_Manager.Language == MNS.LocalizeType.KO )
		productName = "포인트 더미";
	else
		productName = "POINT TRUNK";
	productAmount = "1000 + 300 POINT";
	break;
}
		}
		else if (m_StoreType == StoreType.Gem)
		{
switch(product_id)
{
case "kr.co.cyrotix.o2jamu.GEM_CLIP":				case "0900652887":	case "0900648483":	case "googleplay.gem.clip":			case "I100001761":		case "000000066309":	case"1000012246":	// 젬 묶음
	productType = ProductType.GEM_CLIP;
	if ( FT_Manager.Language == MNS.LocalizeType.KO )
		productName = "젬 묶음";
	else
		productName = "GEM CLIP";
	break;
case "kr.co.cyrotix.o2jamu.GEM_BAG":				case "0900652888":	case "0900648484":	case "googleplay.gem.bag":			case "I100001762":		case "000000066310":	case"1000012247":	// 젬 주머니
	productType = ProductType.GEM_BAG;
	if ( FT_Manager.Language == MNS.LocalizeType.KO )
		productName = "젬 주머니";
	else
		productName = "GEM BAG";
	break;
case "kr.co.cyrotix.o2jamu.GEM_BRIEFCASE":			case "0900652890":	case "0900648486":	case "googleplay.gem.briefcase":	case "I100001763":		case "000000066311":	case"1000012248":	// 젬 가방
	productType = ProductType.GEM_BRIEFCASE;
	if ( FT_Manager.Language == MNS.LocalizeType.KO )
		productName = "젬 가방";
	else
		productName = "GEM BRIEFCASE";
	break;
case "kr.co.cyrotix.o2jamu.GEM_TRUNK":				case "0900652892":	case "0900648488":	case "googleplay.gem.trunk":		case "I100001764":		case "000000066312":	case"1000012249":	// 젬 더미
	productType = ProductType.GEM_TRUNK;
	if ( FT_Manager.Language == MNS.LocalizeType.KO )
		productName = "젬 더미";
	else
		productName = "GEM TRUNK";
	break;
}
		}
		else if (m_StoreType == StoreType.Item)
		{
switch(product_id)
{
// The day count in the name is nData / 1440 with integer division. For example, 10080 gives "7DAY
// MUSIC PASS" and 43200 gives "30DAY MUSIC PASS". The name depends only on nData, not on which
// pass ID matched.
case "kr.co.cyrotix.o2jamu.7daypass":			case "0900652893":	case "0900648489":	case "googleplay.iap.ticket.7daypass":	case "I100001765":		case "000000066313":		case"1000012250":
	productType = ProductType.TICKET_7DAY_MUSICPASS;
	if ( FT_Manager.Language == MNS.LocalizeType.KO )
		productName = string.Format("{0}{1}", (nData / 1440).ToString(), "일 정액권");
	else
		productName = string.Format("{0}{1}", (nData / 1440).ToString(), "DAY MUSIC PASS");
	break;
case "kr.co.cyrotix.o2jamu.30daypass":		case "0900652894":	case "0900648494":	case "googleplay.iap.ticket.30daypass":	case "I100001766":		case "000000066460":
	productType = ProductType.TICKET_30DAY_MUSICPASS;
	if ( FT_Manager.Language == MNS.LocalizeType.KO )
		productName = string.Format("{0}{1}", (nData / 1440).ToString(), "일 정액권");
	else
		productName = string.Format("{0}{1}", (nData / 1440).ToString(), "DAY MUSIC PASS");
	break;
}
		}
	}

	/// <summary>
	/// Assigning null removes every handler on the completion delegate, not just this one. After
	/// that, guest logins with ShowInduceFormal set get the InduceFormal popup.
	/// </summary>
	void OnPurchaseComplete()
	{
		SOLVETRA_IAP.delegateOnAllPurchaseCompleted = null;

		if (GlobalData.Instance.CurrentLoginType == GlobalEnum.LoginType.GuestLogin && GlobalData.Instance.ShowInduceFormal)
		{
			GUI_Main.Instance.Popup(PopupControl.Kind.InduceFormal, null);
		}
	}

	// 웹 결제 사용 국가 체크.
	bool IsShowPurchaseSelect(string _strCountry)
	{
		// ToUpper makes the check case-insensitive, so "kr" matches "KR". "--" is accepted as
		// well, and a null country throws at ToUpper.
		string ownCountry = _strCountry.ToUpper();

		switch( ownCountry )
		{
	    case "MY": return( true );
	    case "ID": return( true );
	    case "SG": return( true );
	    case "PH": return( true );
	    case "IN": return( true );
	    case "TH": return( true );
	    case "AU": return( true );
	    case "KR": return( true );
	    case "--": return( true );
	
		}

		return( false );
	}

	// 나라에 따른 웹결제 호출페이지 분리.
	string GetPurchaseURL( string _strCountry )
	{
		// KR and any code not listed, including "--", get the KR template. The seven other listed
		// countries get the second template.
		string ownCountry = _strCountry.ToUpper();

		switch( ownCountry )
		{
	    case "MY": return( m_purchaseURL_SouthEastAsia );
	    case "ID": return( m_purchaseURL_SouthEastAsia );
	    case "SG": return( m_purchaseURL_SouthEastAsia );
	    case "PH": return( m_purchaseURL_SouthEastAsia );
	    case "IN": return( m_purchaseURL_SouthEastAsia );
	    case "TH": return( m_purchaseURL_SouthEastAsia );
	    case "AU": return( m_purchaseURL_SouthEastAsia );
	    case "KR": return( m_purchaseURL_KR );
		}

		return( m_purchaseURL_KR );
	}

}
