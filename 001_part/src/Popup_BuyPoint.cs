using UnityEngine;

/// <summary>
/// Popup of the Play scene that offers points for sale: the store's coin products, each bought as in
/// the store; its close handler runs when it closes.
/// </summary>
public class Popup_BuyPoint : UnityBehaviour
{
	public delegate void CloseDelegate();

	public StoreButton[]	m_PointBtn;
	public UIButton			m_CloseBtn;

	private CloseDelegate m_closeDelegate = null;

	public void UpdateItemInfo()
	{
		StoreButton.UpdateButtons( m_PointBtn, NetworkData.Instance.shopCashPointList );
	}

	public void Show(CloseDelegate closeDelegate)
	{
		m_closeDelegate = closeDelegate;
		m_CloseBtn.SetValueChangedDelegate( OnCloseClicked );
	}

	void OnCloseClicked( IUIObject obj )
	{
		if( m_closeDelegate != null )
			m_closeDelegate();
		Destroy( gameObject );
	}
}
