/// <summary>
/// One real-money product of the store, as listed in the login reply: its store product id, price,
/// the amount it gives (data) and the event bonus (event_data).
/// </summary>
public class ShopCashItem
{
	public ShopCashItemType	type;
	public string			product_id;
	public float			price;
	public int				data;
	public int				event_data;

	public override string ToString()
	{
		return string.Format( "{0} {1} price:{2} data:{3} event:{4}", type, product_id, price, data, event_data );
	}
}
