/*
 * Checks that PacketCodec.Serialize and Deserialize give back each packet field unchanged, over
 * the field kinds the packets use: negative and extreme integers, bools, non-ASCII strings and
 * chars, floats, DateTime, enums, records nested in lists, and a string-keyed dictionary.
 * RoundTrip serializes a packet and reads the whole buffer back by its static type. The second
 * test fixes what comes out when a packet is sent with its reference fields left null.
 */
using System;
using System.Collections.Generic;
using MNS;
using Xunit;

public class NetworkCodecTests
{
	/// <summary>
	/// Deserialize is given offset 0 and the full length, so the byte array must hold exactly one
	/// packet; the cast fails if the codec builds a type other than T.
	/// </summary>
	static T RoundTrip<T>(T packet)
	{
		byte[] bytes = PacketCodec.Serialize(packet);
		return (T)PacketCodec.Deserialize(typeof(T), bytes, 0, bytes.Length);
	}

	[Fact]
	public void EachFieldTypeThePacketsUseComesBackAsSent()
	{
		// The value carries milliseconds, and Assert.Equal compares DateTime ticks, so a round
		// trip that loses sub-second precision fails here.
		DateTime at = new DateTime(2013, 10, 18, 12, 41, 59, 918);
		// The nickname has multi-byte UTF-8 characters, the coin is long.MaxValue, and 0.99f is
		// compared exactly because the float's bits must come back untouched.
		L2C_LoginAck login = RoundTrip(new L2C_LoginAck {
			userIndex = -7, bResume = true, nickname = "Ünï 名", account_flag = 3, coin = long.MaxValue, server_time = at,
			levelUpRewardInfo = new List<LevelUpReward> { new LevelUpReward { now_level = 2, reward1_Type = REWARD_TYPE.Does_not_Exist } },
			shop_cash_items = new List<ShopCashItem> { new ShopCashItem { type = ShopCashItemType.Gem, product_id = "gem_10", price = 0.99f, data = 10 } },
			album_cost = new List<int> { 0, 5 } });
		Assert.Equal(-7, login.userIndex);
		Assert.True(login.bResume);
		Assert.Equal("Ünï 名", login.nickname);
		Assert.Equal(3, login.account_flag);
		Assert.Equal(long.MaxValue, login.coin);
		Assert.Equal(at, login.server_time);
		Assert.Equal(2, login.levelUpRewardInfo[0].now_level);
		Assert.Equal(ShopCashItemType.Gem, login.shop_cash_items[0].type);
		Assert.Equal(0.99f, login.shop_cash_items[0].price);
		Assert.Equal(new List<int> { 0, 5 }, login.album_cost);

		C2G_RequestMusicListbySort sort = RoundTrip(new C2G_RequestMusicListbySort { initial = 'ㄱ', is_asc = true, page = 255 });
		Assert.Equal('ㄱ', sort.initial);
		Assert.True(sort.is_asc);
		Assert.Equal(255, sort.page);

		// The score is a record inside a list item inside the packet, so nesting is checked two
		// levels deep.
		C2G_SetMyAlbumGameplayResult album = RoundTrip(new C2G_SetMyAlbumGameplayResult { resultList = new List<C2G_AlbumPlayResult> {
			new C2G_AlbumPlayResult { score = new ScoreBoard { score = 81000 }, miss_count = -1, used_active = CHIP.BigPattern } } });
		Assert.Equal(81000, album.resultList[0].score.score);
		Assert.Equal(-1, album.resultList[0].miss_count);
		Assert.Equal(CHIP.BigPattern, album.resultList[0].used_active);

		G2C_BuyCoinItemGoogleplayAck google = RoundTrip(new G2C_BuyCoinItemGoogleplayAck { googleplayPurchaseResultList = new Dictionary<string, int> { { "coin_30", 9999 } } });
		Assert.Equal(9999, google.googleplayPurchaseResultList["coin_30"]);

		G2C_RequestMyAlbumMusicListAck mine = RoundTrip(new G2C_RequestMyAlbumMusicListAck { musicList = new List<_GetMusicInfobyMyAlbumIDX> {
			new _GetMusicInfobyMyAlbumIDX { music_idx = 101, title = "Morning Line", album_idx = 1 } } });
		Assert.Equal(101, mine.musicList[0].music_idx);
		Assert.Equal("Morning Line", mine.musicList[0].title);
		Assert.Equal(1, mine.musicList[0].album_idx);
	}

	[Fact]
	public void NullStringsListsAndRecordsReadBackEmpty()
	{
		// Nothing is set: null lists read back as empty lists, and a null nested record reads back
		// as a non-null one.
		G2C_PlayerMissionSpot spot = RoundTrip(new G2C_PlayerMissionSpot());
		Assert.Empty(spot.myMissionInfo);
		Assert.Empty(spot.cardRewardInfo);
		Assert.NotNull(spot.missionInfo);

		L2C_LoginAck login = RoundTrip(new L2C_LoginAck());
		// A null string reads back as string.Empty, not null.
		Assert.Equal(string.Empty, login.nickname);
		Assert.Empty(login.shop_game_moeny_item);
		Assert.Empty(login.levelUpRewardInfo);
	}
}
