/*
 * Fills the cash buttons in list order with only the Cash-type entries of the shared cash/point
 * shop list, then hides the unused buttons. For example, 2 cash entries and 4 buttons show buttons
 * 0-1 and hide 2-3.
 */
using UnityEngine;

public class StoreCash : ContentsPanelBase
{
	public StoreButton[] m_CashBtn;

	public void UpdateCashInfo()
	{
		int i = 0;
		int j = 0;
		for( ; i < NetworkData.Instance.shopCashPointList.Count; ++i )
		{
			if ( m_CashBtn.Length <= j )
				break;

			ShopCashItem scCash = NetworkData.Instance.shopCashPointList[i];

			if ( ShopCashItemType.Cash == scCash.type )
			{
				m_CashBtn[j].gameObject.SetActiveRecursively(true);
				m_CashBtn[j].UpdateInfo(scCash.product_id, scCash.price, scCash.data, scCash.event_data);
				++j;
			}
		}

		if ( m_CashBtn.Length > j)
		{
			for ( ; j < m_CashBtn.Length; ++j )
			{
				Debug.Log("k - " + j.ToString());
				m_CashBtn[j].gameObject.SetActiveRecursively(false);
			}
		}
	}

	public void Close()
	{
	}
}
