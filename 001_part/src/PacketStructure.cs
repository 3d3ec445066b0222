/*
 * Declares the payload classes that the client sends to the game server (C2G_) and to the login
 * server (C2L_), as plain public fields. Most carry a Packet attribute that binds the class to a
 * PID_C2G or PID_C2L identifier. Some add a PacketLogType as a second argument. Classes without
 * fields are requests where the identifier alone carries the meaning. C2G_AlbumPlayResult has no
 * attribute and appears here only as the element type of C2G_SetMyAlbumGameplayResult.resultList.
 */
using System;
using MNS;
using System.Collections.Generic;

#region client to game_server
//C2G_AddNewMyAlbum
[Packet( PID_C2G.AddNewMyAlbum, PacketLogType.Info )]
public class C2G_AddNewMyAlbum {
	/// <summary>
	/// Sends pre_album_idx with a title for a new my-album. C2G_AddNewMyAlbumAndAddMusic sends the
	/// same pair plus ten slot music indices.
	/// </summary>
	public int pre_album_idx;
	public string new_myalbum_title;
}
//C2G_AddNewMyAlbumAndAddMusic
[Packet( PID_C2G.AddNewMyAlbumAndAddMusic, PacketLogType.Info )]
public class C2G_AddNewMyAlbumAndAddMusic {
	/// <summary>
	/// The ten slots are fixed fields rather than a list, in the same layout
	/// C2G_SetMyAlbumMusicList uses for an existing album.
	/// </summary>
	public int pre_album_idx;
	public string new_myalbum_title;
	public int slot1_music_idx;
	public int slot2_music_idx;
	public int slot3_music_idx;
	public int slot4_music_idx;
	public int slot5_music_idx;
	public int slot6_music_idx;
	public int slot7_music_idx;
	public int slot8_music_idx;
	public int slot9_music_idx;
	public int slot10_music_idx;
}
//C2G_AlbumPlayResult
public class C2G_AlbumPlayResult {
	/// <summary>
	/// Holds one song's result in a my-album run. It repeats C2G_SetGameplayResult's fields without
	/// user_idx, key_level_type or the two location strings. The enclosing
	/// C2G_SetMyAlbumGameplayResult sends user_idx and key_level_type once.
	/// </summary>
	public int album_idx;
	public int music_idx;
	public ScoreBoard score;
	/// <summary>
	/// The note counts are short, so each is limited to 32767.
	/// </summary>
	public short total_note;
	public short max_combo_count;
	public short excellent_count;
	public short good_count;
	public short miss_count;
	public bool isDemo;
	public CHIP used_pattern;
	public CHIP used_active;
	public CHIP used_passive;
	
	public int used_active_time;
	public int used_passive_time;
	public int used_green_time;
	public byte user_level;
	public byte music_level;
	public long elapsed_time;
	public long music_time;
	public int raisedResume_Count;
}

//C2G_BuyCashItem
[Packet( PID_C2G.BuyCashItem )]
public class C2G_BuyCashItem {
	/// <summary>
	/// C2G_BuyCoinItem has these same three fields under its own identifier.
	/// </summary>
	public string receipt_data;	
	public string product_id;
	public bool post_process;
}
//C2G_BuyCashToCoin
[Packet( PID_C2G.BuyCashToCoin, PacketLogType.Info )]
public class C2G_BuyCashToCoin {
	/// <summary>
	/// C2G_BuyCashToGem and C2G_BuyCashToItem share this shape: user_idx plus a purchase-type enum.
	/// </summary>
	public int user_idx;
	public BuyCoinType coinType;	
}
//C2G_BuyCashToGem
[Packet( PID_C2G.BuyCashToGem, PacketLogType.Info )]
public class C2G_BuyCashToGem {
	public int user_idx;
	public BuyGemType gemType;
}
//C2G_BuyCashToItem
[Packet( PID_C2G.BuyCashToItem, PacketLogType.Info )]
public class C2G_BuyCashToItem {
	public int user_idx;
	public BuyItemType ticketType;	
}
//C2G_BuyCoinItem
[Packet( PID_C2G.BuyCoinItem )]
public class C2G_BuyCoinItem {
	public string receipt_data;	
	public string product_id;
	public bool post_process;
}
//C2G_BuyCoinItemGoogleplay
[Packet( PID_C2G.BuyCoinItemGoogleplay )]
public class C2G_BuyCoinItemGoogleplay {
	/// <summary>
	/// Each store-specific purchase class below has its own field set and identifier, and none
	/// shares a base class.
	/// </summary>
	public string signature;
	public string signedData;
}
//C2G_BuyCoinItemOllehMarket
[Packet( PID_C2G.BuyCoinItemOllehMarket )]
public class C2G_BuyCoinItemOllehMarket {
	public string appId;
	public string product_id;
	public string tr_id;
	public DateTime current_time;
}
//C2G_BuyCoinItemPantechAppsplay
[Packet( PID_C2G.BuyCoinItemPantechAppsplay )]
public class C2G_BuyCoinItemPantechAppsplay {
	public string publicKey;
	public string m_sOrderId;
	public string m_sIID;
	public string m_sPurchaseType;
	public string m_sPurchaseDeviceId;
	public string m_arDeviceIdList;
	public DateTime current_time;
}
//C2G_BuyCoinItemSamsungApps
[Packet( PID_C2G.BuyCoinItemSamsungApps )]
public class C2G_BuyCoinItemSamsungApps {		
	public string VerifyUrl;
	public string ItemName;
	public string ItemId;
	public string PaymentId;
	public string PurchaseDate;
	public string ItemPriceString;	
}
//C2G_BuyCoinItemTstore
[Packet( PID_C2G.BuyCoinItemTstore )]
public class C2G_BuyCoinItemTstore {
	/// <summary>
	/// state is a single byte and transaction_idx a long, unlike the string identifiers of the
	/// other store classes.
	/// </summary>
	public string tid;
	public long transaction_idx;
	public byte state;
	public DateTime purchase_time;
}
//C2G_GameConfigSettings
[Packet( PID_C2G.GameConfigSettings )]
public class C2G_GameConfigSettings {
}
//C2G_GetRefreshedMyInfo
[Packet( PID_C2G.GetRefreshedMyInfo, PacketLogType.Info )]
public class C2G_GetRefreshedMyInfo {
}
// C2G_ImprovePlayerGameStartCostCheck
[Packet( PID_C2G.ImprovePlayerGameStartCostCheck )]
public class C2G_ImprovePlayerGameStartCostCheck {
	/// <summary>
	/// This is the same request as C2G_PlayerGameStartCostCheck, except that random, item1, item2
	/// and free_chip_item are strings rather than CHIP values.
	/// </summary>
	public int album_idx;
	public int music_idx;
	public byte key_level_type;
	public string random;
	public string item1;
	public string item2;
    public bool isDemo;
    public bool isLandscape;
    public string free_chip_item;
}

// C2G_PlayerGameStartCostCheck
[Packet( PID_C2G.PlayerGameStartCostCheck )]
public class C2G_PlayerGameStartCostCheck {
	public int album_idx;
	public int music_idx;
	/// <summary>
	/// key_level_type is a byte here, as in every request that carries it.
	/// </summary>
	public byte key_level_type;
	public CHIP random;
	public CHIP item1;
	public CHIP item2;
    public bool isDemo;
    public bool isLandscape;
    public CHIP free_chip_item;
}
//C2G_PurchaseInventory
[Packet( PID_C2G.PurchaseInventory )]
public class C2G_PurchaseInventory {
	/// <summary>
	/// page is an int in the purchase requests but a byte in the music-list requests, where it is
	/// limited to 0–255.
	/// </summary>
	public int page;
}
//C2G_PurchaseList
[Packet( PID_C2G.PurchaseList )]
public class C2G_PurchaseList {
	public byte purchase_type;
	public int page;
}
// C2G_PurchaseListByKeyword
[Packet( PID_C2G.PurchaseListByKeyword )]
public class C2G_PurchaseListByKeyword {
	public string keyword;
	public int page;
}
//C2G_PurchaseMusic
[Packet( PID_C2G.PurchaseMusic )]
public class C2G_PurchaseMusic {
	/// <summary>
	/// The only payload is the music index.
	/// </summary>
	public int music_idx;
}

//C2G_RequestAccountRegist
[Packet( PID_C2G.RequestAccountRegist )]
public class C2G_RequestAccountRegist {
	public string user_id;
	public string user_pw;
	public string user_email;
}

//C2G_RequestAdditionBuyCard
[Packet( PID_C2G.RequestAdditionBuyCard )]
public class C2G_RequestAdditionBuyCard {
	/// <summary>
	/// Mission types for three slots are sent alongside open_slot.
	/// </summary>
	public byte open_slot;
	public eMissionType slot1_type;
	public eMissionType slot2_type;
	public eMissionType slot3_type;
}

//_PD_C2G_AlbumListbyArtistnameIDX
[Packet( PID_C2G.RequestAlbumListbyArtistnameIDX, PacketLogType.Info )]
public class C2G_RequestAlbumListbyArtistnameIDX {
	/// <summary>
	/// page is a byte, so at most 256 pages can be addressed.
	/// </summary>
	public int artist_name_idx;
	public byte page;
}

//C2G_RequestBoughtMusicList
[Packet( PID_C2G.RequestBoughtMusicList )]
public class C2G_RequestBoughtMusicList {
	public byte key_level_type;
    public byte page;
}

// C2G_RequestGooglePaymentV3
[Packet( PID_C2G.RequestGooglePaymentV3, PacketLogType.Level3 )]
public class C2G_RequestGooglePaymentV3 {
	/// <summary>
	/// C2G_RequestNaverPayment carries the same data_field and signature pair, also with the Level3
	/// log type.
	/// </summary>
	public string data_field;
	public string signature;
}

//C2G_RequestHiddenMusicList
[Packet( PID_C2G.RequestHiddenMusicList )]
public class C2G_RequestHiddenMusicList {
	public byte key_level_type;
	public byte page;
}
//_PD_C2G_MusicDetailInfo
[Packet( PID_C2G.RequestMusicDetailInfo )]
public class C2G_RequestMusicDetailInfo {
	public int album_idx;
	public int music_idx;
	public byte key_level_type;
}
//_PD_C2G_MusicInfoListbyAlbumIDX
[Packet( PID_C2G.RequestMusicInfoListbyAlbumIDX )]
public class C2G_RequestMusicInfoListbyAlbumIDX {
	public int album_idx;
	public byte key_level_type;
}

// C2G_RequestMusicList
[Packet( PID_C2G.RequestMusicList )]
public class C2G_RequestMusicList {
	/// <summary>
	/// C2G_RequestMusicListFilter has these same three byte fields under a different identifier.
	/// </summary>
	public byte list_type;
	public byte key_level_type;
	public byte page;
}
// C2G_RequestMusicListbyKeyword
[Packet( PID_C2G.RequestMusicListbyKeyword )]
public class C2G_RequestMusicListbyKeyword {
	public byte keyword_music_list_type;
	public byte key_level_type;
	public string keyword;
	public byte page;
}
// C2G_RequestMusicListbySort
[Packet( PID_C2G.RequestMusicListbySort )]
public class C2G_RequestMusicListbySort {
	/// <summary>
	/// initial is one char, a UTF-16 code unit; page and current_page are sent as separate bytes.
	/// </summary>
	public byte sort_music_list_type;
	public byte key_level_type;
	public byte page;
	public bool is_asc;
	public char initial;
	public byte current_page;
}
// C2G_RequestMusicListFilter
[Packet(PID_C2G.RequestMusicListFilter)]
public class C2G_RequestMusicListFilter {
	public byte list_type;
	public byte key_level_type;
	public byte page;
}

//C2G_RequestMusicRankingMyRanking
[Packet( PID_C2G.RequestMusicRankingMyRanking )]
public class C2G_RequestMusicRankingMyRanking {
	/// <summary>
	/// album_idx and music_idx are long here, whereas the other requests use int.
	/// </summary>
	public long album_idx;
	public long music_idx;
	public byte key_level_type;
}
//C2G_RequestMyAlbumList
[Packet( PID_C2G.RequestMyAlbumList, PacketLogType.Info )]
public class C2G_RequestMyAlbumList {
	/// <summary>
	/// The request carries only a flag.
	/// </summary>
	public bool isNeedAnyInfo;
}
//C2G_RequestMyAlbumMusicList
[Packet( PID_C2G.RequestMyAlbumMusicList, PacketLogType.Info )]
public class C2G_RequestMyAlbumMusicList {
	public int myalbum_idx;
	public byte key_level_type;
}
//C2G_RequestMyMissionInfo
[Packet( PID_C2G.RequestMyMissionInfo )]
public class C2G_RequestMyMissionInfo {
}

// C2G_RequestNaverPayment
[Packet( PID_C2G.RequestNaverPayment, PacketLogType.Level3 )]
public class C2G_RequestNaverPayment {
	public string data_field;
	public string signature;
}

//C2G_RequestNewRandomPlay
[Packet( PID_C2G.RequestNewRandomPlay )]
public class C2G_RequestNewRandomPlay {
	/// <summary>
	/// last_played_music_idx goes with the key level of the new random-play request.
	/// </summary>
	public int last_played_music_idx;
	public byte key_level_type;
}
//C2G_RequestPlayerSimplyInfo
[Packet( PID_C2G.RequestPlayerSimplyInfo )]
public class C2G_RequestPlayerSimplyInfo {
}
//C2G_RequestPromotion
[Packet( PID_C2G.RequestPromotion )]
public class C2G_RequestPromotion {
}
//C2G_RequestRandomPlay
[Packet( PID_C2G.RequestRandomPlay )]
public class C2G_RequestRandomPlay {
	/// <summary>
	/// coin is a long, unlike the int indices used elsewhere.
	/// </summary>
	public long coin;
}

//C2G_RequestRegistConfirm
[Packet( PID_C2G.RequestRegistConfirm )]
public class C2G_RequestRegistConfirm {
	public string phone_number;
	public string auth_number;
}

//C2G_RequestReviewWrite
[Packet( PID_C2G.RequestReviewWrite )]
public class C2G_RequestReviewWrite {
}

// C2G_RequestSMSAuthcode
[Packet( PID_C2G.RequestSMSAuthcode )]
public class C2G_RequestSMSAuthcode {
	/// <summary>
	/// All three values are sent as strings, birth_date included.
	/// </summary>
	public string player_name;
	public string phone_number;
	public string birth_date;
}

// C2G_RequestWatchAdVideoEnd
[Packet(PID_C2G.RequestWatchAdVideoEnd, PacketLogType.Level3)]
public class C2G_RequestWatchAdVideoEnd
{
}

// C2G_RequestWatchAdVideoStart
[Packet(PID_C2G.RequestWatchAdVideoStart, PacketLogType.Level3)]
public class C2G_RequestWatchAdVideoStart
{
}

//C2G_SetGameplayResult
[Packet( PID_C2G.SetGameplayResult )]
public class C2G_SetGameplayResult {
	/// <summary>
	/// This is the full result of one song. The two location values are strings, user_level and
	/// music_level are bytes (0–255), and elapsed_time and music_time are longs.
	/// </summary>
	public int user_idx;
	public int album_idx;
	public int music_idx;
	public byte key_level_type;
	public ScoreBoard score;
	public short total_note;
	public short max_combo_count;
	public short excellent_count;
	public short good_count;
	public short miss_count;
	public bool isDemo;
	public CHIP used_pattern;
	public CHIP used_active;
	public CHIP used_passive;
	
	public int used_active_time;
	public int used_passive_time;
	public int used_green_time;
	public string WGS84_my_location;
	public string LBS_pre_value;
	public byte user_level;
	public byte music_level;
	public long elapsed_time;
	public long music_time;
	public int raisedResume_Count;
}

// C2G_SetMyAlbumGameplayResult
[Packet( PID_C2G.SetMyAlbumGameplayResult, PacketLogType.Level3 )]
public class C2G_SetMyAlbumGameplayResult {
	/// <summary>
	/// One packet covers a whole my-album run, with one C2G_AlbumPlayResult per song in resultList.
	/// </summary>
	public int user_idx;
	public byte key_level_type;
	public List<C2G_AlbumPlayResult> resultList;
}

//C2G_SetMyAlbumMusicList
[Packet( PID_C2G.SetMyAlbumMusicList )]
public class C2G_SetMyAlbumMusicList {
	/// <summary>
	/// myalbum_idx selects the album whose ten slots are replaced by these indices.
	/// </summary>
	public int myalbum_idx;
	public int slot1_music_idx;
	public int slot2_music_idx;
	public int slot3_music_idx;
	public int slot4_music_idx;
	public int slot5_music_idx;
	public int slot6_music_idx;
	public int slot7_music_idx;
	public int slot8_music_idx;
	public int slot9_music_idx;
	public int slot10_music_idx;
}
//C2G_SetMyAlbumNewTitle
[Packet( PID_C2G.SetMyAlbumNewTitle )]
public class C2G_SetMyAlbumNewTitle {
	/// <summary>
	/// Only the album index and its new title are sent.
	/// </summary>
	public int myalbum_idx;
	public string new_myalbum_title;
}
//C2G_TwiceAddMyAlbum
[Packet( PID_C2G.TwiceAddMyAlbum, PacketLogType.Info )]
public class C2G_TwiceAddMyAlbum {
	/// <summary>
	/// Two titles are sent together with pre_album_idx.
	/// </summary>
	public int pre_album_idx;
	public string firstAlbum_title;
	public string myalbum_title;
}
#endregion

#region client to login_server
//C2L_FindAccount
[Packet( PID_C2L.FindAccount)]
public class C2L_FindAccount {
	/// <summary>
	/// The login-server requests start here, under PID_C2L identifiers.
	/// </summary>
	public int user_idx;
	public string user_email;
}
//C2L_FindPassword
[Packet( PID_C2L.FindPassword)]
public class C2L_FindPassword {
	public string user_id;
	public string user_email;
	public string password;
}
// C2L_Login
[Packet( PID_C2L.Login )]
public class C2L_Login {
	/// <summary>
	/// The fields form three groups: account identity, then device and locale, then client build
	/// and network type.
	/// </summary>
	public LoginPlattform login_platform;
	public string usn;
	public string login_id;
	public string password;
	public string email;
	public bool isFormal;
	public int contain_userIndex;
	
	public string device_type;
	public string device_serial;
	public string os_version;
	public string push_token;	
	public string location;
	public string language;
	
	public string game_version;
	public string application_keystone;
	public bool isCarrierDataNetwork;
}

// C2L_LoginForiOS
[Packet(PID_C2L.LoginForiOS)]
public class C2L_LoginForiOS
{
	public LoginPlattform login_platform;
	public string usn;
	/// <summary>
	/// uuid, placed after usn, is the only field that C2L_Login lacks.
	/// </summary>
	public string uuid;
	public string login_id;
	public string password;
	public string email;
	public bool isFormal;
	public int contain_userIndex;
	
	public string device_type;
	public string device_serial;
	public string os_version;
	public string push_token;
	public string location;
	public string language;
	
	public string game_version;
	public string application_keystone;
	public bool isCarrierDataNetwork;
}
#endregion
