/// <summary>
/// Which coin pack a cash-to-coin exchange buys.
/// </summary>
public enum BuyCoinType : byte
{
}
