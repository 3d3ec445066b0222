/// <summary>
/// One game-money product (a chip and the like), as listed in the login reply: its name, the class
/// level from which it is shown, its kind and its price in gems.
/// </summary>
public class ShopGameMoneyItem
{
	public string				product_name;
	public int					visiable_level;
	public ShopGameMoneyType	type;
	public int					price;
}
