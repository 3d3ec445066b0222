/// <summary>
/// Which gem pack a cash-to-gem exchange buys.
/// </summary>
public enum BuyGemType : byte
{
}
