using System;

/// <summary>
/// Countdown to the next free coin, shown beside the coin balance of the wallet panel. Below the
/// maximum, a coin comes back every recharge_time minutes counted from NetworkData.CoinRechargeAt
/// (server time), as the server adds them; each added coin calls back.
/// </summary>
public class CoinRechargeTimer : UnityBehaviour
{
	public delegate void delegateCoinRecharged();

	public FT_Text	m_Text;

	delegateCoinRecharged	mRechargedHandler	= null;
	bool					mActive				= false;
	bool					mTick				= false;

	public void Active( delegateCoinRecharged rechargedHandler )
	{
		mRechargedHandler = rechargedHandler;
		mActive = true;
		Tick();
	}

	public void DeActive()
	{
		mActive = false;
		mTick = false;
		m_Text.SetText( string.Empty );
	}

	public void Tick()
	{
		if( mActive == false )
			return;

		NetworkData data = NetworkData.Instance;
		mTick = data.Coin < data.recharge_max_coin && data.recharge_time > 0;
		if( mTick == false )
		{
			m_Text.SetText( string.Empty );
			return;
		}

		TimeSpan step = TimeSpan.FromMinutes( data.recharge_time );
		DateTime serverNow = DateTime.Now - data.TimeDifference;
		long steps = ( serverNow - data.CoinRechargeAt ).Ticks / step.Ticks;
		if( steps > 0 )
		{
			data.Coin = Math.Min( data.recharge_max_coin, data.Coin + steps );
			data.CoinRechargeAtNumCoin = data.Coin;
			data.CoinRechargeAt += TimeSpan.FromTicks( step.Ticks * steps );
			if( mRechargedHandler != null )
				mRechargedHandler();
		}

		TimeSpan remain = data.CoinRechargeAt + step - serverNow;
		m_Text.SetText( string.Format( "{0:00}:{1:00}", (int)remain.TotalMinutes, remain.Seconds ) );
	}

	public bool IsTick()
	{
		return mTick;
	}

	/// <summary>
	/// The length of the countdown text ("mm:ss"), by which the coin balance moves aside for it.
	/// </summary>
	public float GetTextLength()
	{
		return "00:00".Length;
	}
}
