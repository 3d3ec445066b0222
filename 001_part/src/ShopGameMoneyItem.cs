/// <summary>
/// One game-money product (a chip and the like), as listed in the login reply: its name and the
/// class level from which it is shown.
/// </summary>
public class ShopGameMoneyItem
{
	public string	product_name;
	public int		visiable_level;
}
