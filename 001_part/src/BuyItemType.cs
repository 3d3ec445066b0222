/// <summary>
/// Which ticket a cash-to-item exchange buys.
/// </summary>
public enum BuyItemType : byte
{
}
