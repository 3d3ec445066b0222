/// <summary>
/// Short-valued packet ids, one enum per direction: G2C/C2G cover albums, music lists, gameplay
/// results, shop, payment and account traffic, while L2C/C2L cover login and account recovery. Ack
/// names mirror request names, but the numbers agree only for 0–29 and 43–50. PlayerMissionSpot
/// (38) has no request of its own name. Replies must therefore be matched by name, not by value.
/// </summary>
public enum PID_G2C : short
{
	AddNewMyAlbumAck					= 0,
	RequestMyAlbumListAck				= 1,
	RequestMyAlbumMusicListAck			= 2,
	RequestAlbumListbyArtistnameIDXAck	= 3,
	SetMyAlbumMusicListAck				= 4,
	SetMyAlbumNewTitleAck				= 5,
	RequestMusicListAck					= 6,
	RequestMusicListbyKeywordAck		= 7,
	RequestMusicListbySortAck			= 8,
	RequestMusicDetailInfoAck			= 9,
	RequestMusicInfoListbyAlbumIDXAck	= 10,
	SetGameplayResultAck				= 11,
	GetRefreshedMyInfoAck				= 12,
	SetMyAlbumGameplayResultAck			= 13,
	BuyCashItemAck						= 14,
	BuyCashToCoinAck					= 15,
	BuyCashToGemAck						= 16,
	BuyCashToItemAck					= 17,
	RequestPlayerSimplyInfoAck			= 18,
	AddNewMyAlbumAndAddMusicAck			= 19,
	TwiceAddMyAlbumAck					= 20,
	RequestMusicRankingMyRankingAck		= 21,
	RequestPromotionAck					= 22,
	PlayerGameStartCostCheckAck			= 23,
	RequestRandomPlayAck				= 24,
	BuyCoinItemAck						= 25,
	BuyCoinItemTstoreAck				= 26,
	BuyCoinItemGoogleplayAck			= 27,
	BuyCoinItemOllehMarketAck			= 28,
	BuyCoinItemPantechAppsplayAck		= 29,
	GameConfigSettingsAck				= 30,
	PurchaseListAck						= 31,
	PurchaseMusicAck					= 32,
	PurchaseInventoryAck				= 33,
	PurchaseListByKeywordAck			= 34,
	RequestMusicListFilterAck			= 35,
	RequestBoughtMusicListAck			= 36,
	RequestHiddenMusicListAck			= 37,
	PlayerMissionSpot			        = 38,
	RequestAdditionBuyCardAck			= 39,
	RequestMyMissionInfoAck				= 40,
	RequestReviewWriteAck				= 41,
	RequestAccountRegistAck				= 42,
	BuyCoinItemSamsungAppsAck			= 43,
	RequestSMSAuthcodeAck				= 44,
	RequestRegistConfirmAck				= 45,
	RequestGooglePaymentV3Ack	     	= 46,
	RequestNaverPaymentAck				= 47,
	RequestNewRandomPlayAck				= 48,
	RequestWatchAdVideoStartAck			= 49,
	RequestWatchAdVideoEndAck			= 50,
}

/// <summary>
/// Request ids sent from the client, to be paired with PID_G2C acks by name.
/// </summary>
public enum PID_C2G : short
{
	AddNewMyAlbum						= 0,
	RequestMyAlbumList					= 1,
	RequestMyAlbumMusicList				= 2,
	RequestAlbumListbyArtistnameIDX		= 3,
	SetMyAlbumMusicList					= 4,
	SetMyAlbumNewTitle					= 5,
	RequestMusicList					= 6,
	RequestMusicListbyKeyword			= 7,
	RequestMusicListbySort				= 8,
	RequestMusicDetailInfo				= 9,
	RequestMusicInfoListbyAlbumIDX		= 10,
	SetGameplayResult					= 11,
	GetRefreshedMyInfo					= 12,
	SetMyAlbumGameplayResult			= 13,
	BuyCashItem							= 14,
	BuyCashToCoin						= 15,
	BuyCashToGem						= 16,
	BuyCashToItem						= 17,
	RequestPlayerSimplyInfo				= 18,
	AddNewMyAlbumAndAddMusic			= 19,
	TwiceAddMyAlbum						= 20,
	RequestMusicRankingMyRanking		= 21,
	RequestPromotion					= 22,
	PlayerGameStartCostCheck			= 23,
	RequestRandomPlay					= 24,
	BuyCoinItem							= 25,
	BuyCoinItemTstore					= 26,
	BuyCoinItemGoogleplay				= 27,
	BuyCoinItemOllehMarket				= 28,
	BuyCoinItemPantechAppsplay			= 29,
	/// <summary>
	/// From here through RequestHiddenMusicList, each value is one lower than its ack's value in
	/// PID_G2C; for example, PurchaseMusic 31 pairs with PurchaseMusicAck 32.
	/// </summary>
	PurchaseList						= 30,
	PurchaseMusic						= 31,
	PurchaseInventory					= 32,
	PurchaseListByKeyword				= 33,
	RequestMusicListFilter				= 34,
	RequestBoughtMusicList				= 35,
	RequestHiddenMusicList				= 36,
	/// <summary>
	/// RequestAdditionBuyCard and RequestMyMissionInfo sit two below their acks, which are 39 and
	/// 40.
	/// </summary>
	RequestAdditionBuyCard				= 37,
	RequestMyMissionInfo				= 38,
	/// <summary>
	/// GameConfigSettings is 39 here, but its ack is 30 in PID_G2C.
	/// </summary>
	GameConfigSettings					= 39,
	/// <summary>
	/// RequestReviewWrite and RequestAccountRegist sit one below their acks, which are 41 and 42.
	/// </summary>
	RequestReviewWrite					= 40,
	RequestAccountRegist				= 41,
	/// <summary>
	/// No ack in PID_G2C carries this name; value 42 there is RequestAccountRegistAck.
	/// </summary>
	ImprovePlayerGameStartCostCheck		= 42,
	/// <summary>
	/// From 43 to 50, request and ack values match again.
	/// </summary>
	BuyCoinItemSamsungApps				= 43,
	RequestSMSAuthcode					= 44,
	RequestRegistConfirm				= 45,
	RequestGooglePaymentV3 				= 46,
	RequestNaverPayment					= 47,
	RequestNewRandomPlay				= 48,
	RequestWatchAdVideoStart			= 49,
	RequestWatchAdVideoEnd				= 50,
	
}

public enum PID_L2C : short
{
	LoginAck					= 0,
	FindPasswordAck				= 1,
	FindAccountAck				= 2,
}

public enum PID_C2L : short
{
	Login           = 0,
	FindPassword    = 1,
	FindAccount     = 2,
	/// <summary>
	/// LoginForiOS has no ack of its own name, and value 3 does not occur in PID_L2C.
	/// </summary>
	LoginForiOS     = 3,
}
