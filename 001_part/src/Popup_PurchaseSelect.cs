using UnityEngine;

/// <summary>
/// Content of the popup that asks how to pay for a store product (PopupControl.Kind.PurchaseSelect):
/// in the app (index 0) or on the web payment page (index 1). Its parameter is the StoreButton of the
/// product, which goes on with the purchase.
/// </summary>
public class Popup_PurchaseSelect : PopupBase
{
	public UIButton	m_AppButton;
	public UIButton	m_WebButton;

	public override void Init( delegateOnClicked handler )
	{
		base.Init( handler );

		m_AppButton.SetValueChangedDelegate( OnAppClicked );
		m_WebButton.SetValueChangedDelegate( OnWebClicked );
	}

	void OnAppClicked( IUIObject obj )
	{
		OnContentClicked( 0 );
		((StoreButton)mParams[0]).AppPurchaseSelect();
	}

	void OnWebClicked( IUIObject obj )
	{
		OnContentClicked( 1 );
		((StoreButton)mParams[0]).WebPurchaseSelect();
	}
}
