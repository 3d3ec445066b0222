/// <summary>
/// Countdown to the next free coin, shown beside the coin balance of the wallet panel; calls back
/// when a coin is added.
/// </summary>
public class CoinRechargeTimer : UnityBehaviour
{
	public delegate void delegateCoinRecharged();

	public void Active( delegateCoinRecharged rechargedHandler )
	{
	}

	public void DeActive()
	{
	}

	public void Tick()
	{
	}

	public bool IsTick()
	{
		return false;
	}

	public float GetTextLength()
	{
		return 0.0f;
	}
}
