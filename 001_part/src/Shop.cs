/// <summary>
/// Byte-sized kinds of game money and cash items, each numbered from 0.
/// </summary>
public enum ShopGameMoneyType : byte
{
	Gem = 0,
	Coin,
	Ticket,
	Patten,
	Active,
	Passive,
	Chip,
}

public enum ShopCashItemType : byte
{
	Cash = 0,
	Ticket,
	Coin,
	Gem,
}
