/*
 * Holds the values the servers report for the session, read and written by the screens through the
 * singleton. The ServerTime setter also records TimeDifference, the local clock minus the server
 * clock at the moment of setting, and starts TimeData on the server time; RemainText adds it to
 * turn server timestamps into local time. Clear returns every field to zero, empty, false or
 * MinValue.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The session's data as the servers report it: account, balances, timers, class, store lists and
/// the game server to connect to. Setting ServerTime also sets TimeDifference (local clock minus
/// server clock) and starts TimeData on the server clock.
/// </summary>
public class NetworkData : MNS.Singleton<NetworkData>
{
	long			mCoin;
	/// <summary>
	/// Clear writes the backing field directly; every other write goes through this property.
	/// </summary>
	public long Coin
	{
		get { return mCoin; }
		set { mCoin = value; }
	}
	public long		GEM;
	public int		Cash;
	public int		Expoint;

	/// <summary>
	/// Set together with Coin from the album song-list reply in MusicSelectBase.
	/// </summary>
	public DateTime	CoinRechargeAt;
	public long		CoinRechargeAtNumCoin;
	public long		recharge_max_coin;
	public int		recharge_time;

	/// <summary>
	/// Read as server times by MyInfoContents.RemainText. After Clear, MinValue gives a negative
	/// remainder there, shown as zero.
	/// </summary>
	public DateTime	TicketExpiredAt;
	public DateTime	FreeTicketAt;

	DateTime		m_ServerTime;
	TimeSpan		m_TimeDifference;
	public DateTime ServerTime
	{
		get { return m_ServerTime; }
		set
		{
			m_ServerTime = value;
			// With local 12:00 and a reported 11:50, the difference is +10 min. It is taken only
			// when the value is set, so later local clock changes are not reflected.
			m_TimeDifference = DateTime.Now - value;
			// TimeData is started again on every set.
			TimeData.Instance.Init( value );
		}
	}
	public TimeSpan TimeDifference
	{
		get { return m_TimeDifference; }
	}

	public int		UserIndex;
	public bool		ResumeConnect;
	public string	UserNickname = string.Empty;
	public string	eMail = string.Empty;
	public byte		account_flag;

	public string	GameServerIP = string.Empty;
	public int		GameServerPort;
	public long		GameServerConnectionKey;

	public int		UserLevel;
	public string	UserLevelName = string.Empty;
	public bool		UserLadderLevelUp;
	public int		MaxLadderLevel;
	public string	MaxLadderLevelName = string.Empty;
	public long		User_exp;
	public long		User_next_level_exp;
	public long		current_level_need_exp;
	public List<LevelUpReward>		levelUpRewardInfo = new List<LevelUpReward>();

	public List<ShopCashItem>		shopCashPointList = new List<ShopCashItem>();
	public List<ShopCashItem>		shopCashGemList = new List<ShopCashItem>();
	public List<ShopCashItem>		shopCashTicketList = new List<ShopCashItem>();
	public List<ShopGameMoneyItem>	ShopGameMoneyDataList = new List<ShopGameMoneyItem>();
	public List<int>				Album_Cost = new List<int>();

	public string	ownCountry = string.Empty;
	public bool		isOnLBS;
	public bool		isUseLifeGauge;
	public bool		isWebPurchase;
	public bool		ADFresca;
	public bool		ADPopcorn;
	public bool		ADInmobi;
	public int		alert_cycle_time;

	public void Clear()
	{
		mCoin = 0;
		GEM = 0;
		Cash = 0;
		Expoint = 0;

		CoinRechargeAt = DateTime.MinValue;
		CoinRechargeAtNumCoin = 0;
		recharge_max_coin = 0;
		recharge_time = 0;

		TicketExpiredAt = DateTime.MinValue;
		FreeTicketAt = DateTime.MinValue;
		// Writing the fields directly means Clear does not start TimeData.
		m_ServerTime = DateTime.MinValue;
		m_TimeDifference = TimeSpan.Zero;

		UserIndex = 0;
		ResumeConnect = false;
		UserNickname = string.Empty;
		eMail = string.Empty;
		account_flag = 0;

		GameServerIP = string.Empty;
		GameServerPort = 0;
		GameServerConnectionKey = 0;

		UserLevel = 0;
		UserLevelName = string.Empty;
		UserLadderLevelUp = false;
		MaxLadderLevel = 0;
		MaxLadderLevelName = string.Empty;
		User_exp = 0;
		User_next_level_exp = 0;
		current_level_need_exp = 0;
		levelUpRewardInfo = new List<LevelUpReward>();

		// The shop cash lists are emptied in place, so existing references to them see them empty.
		// ShopGameMoneyDataList, Album_Cost and levelUpRewardInfo are replaced instead, so
		// references taken earlier keep their old contents.
		shopCashPointList.Clear();
		shopCashGemList.Clear();
		shopCashTicketList.Clear();
		ShopGameMoneyDataList = new List<ShopGameMoneyItem>();
		Album_Cost = new List<int>();

		ownCountry = string.Empty;
		isOnLBS = false;
		isUseLifeGauge = false;
		isWebPurchase = false;
		ADFresca = false;
		ADPopcorn = false;
		ADInmobi = false;
		alert_cycle_time = 0;
	}
}
