/*
 * Groups the game's enumerations as nested types of one class, so they are referenced as
 * GlobalEnum.NAME. Most rely on implicit values counting up from 0 in declaration order. Inserting
 * or reordering a member therefore shifts the numbers of every member after it. A few enums set
 * explicit values instead.
 */
using UnityEngine;

public class GlobalEnum
{
	/// <summary>
	/// Values run from None = 0 to BigPattern = 19. Mirror through BigPattern are 16 to 19 here but
	/// 1 to 4 in PATTERN, so converting between the two by number needs an offset of 15.
	/// </summary>
	public enum CHIP
	{
		None,
		Medicine,
		JamTime,
		GemPlus,
		OneTouch,
		Medicine_X2,
		LiteShield,
		Explosion,
		MissCare,
		FlashBack,
		RelieveJuddge,
		Explosion_X2,
		MissCare_X2,
		FlashBack_X2,
		RelieveJuddge_X2,
		LifeRecovery,
		Mirror,
		Random,
		SuperRandom,
		BigPattern,
	}
	/// <summary>
	/// The effect sockets of a chip, in the order of the socket array handed to a chip.
	/// </summary>
	public enum CHIP_SOCKET
	{
		SOCKET_EDGE_C,
		SOCKET_COUNT_BACKGROUND_LEFT,
		SOCKET_CHIPICON_OUTLINE_RIGHT_DOWN,
	}
	public enum CLASS_TYPE
	{
		/// <summary>
		/// NONE is the last member (10), so the default value of this type is BLUE_NOTE, not NONE.
		/// </summary>
		BLUE_NOTE,
		SILVER_NOTE,
		GOLD_NOTE,
		BLUE_GEM,
		SILVER_GEM,
		GOLD_GEM,
		BLUE_MO,
		SILVER_MO,
		GOLDEN_MO,
		DIAMOND_MO,
		NONE,
	}
	public enum ContentsSub
	{
		None,
		MusicSelect,
		SelectedMusic,
		Store,
		MyInfo,
		Option,
		Result,
		MusicSelect1,
	}
	public enum DIFFICULTY
	{
		/// <summary>
		/// _None_ takes 0, so Easy, Normal and Hard are 1, 2 and 3.
		/// </summary>
		_None_,
		Easy,
		Normal,
		Hard,
	}
	public enum DetailInfoItems
	{
		Top,
		Purchase,
		Popularity,
		MyBestScore,
		RankingScore,
		RankingScoreMore,
		PlayInfo,
	}
	public enum GUIType
	{
		None,		
		Title,
		Home,
		MainContents,
		GamePlay,
		TestBed,
		AndroidExit,
		Mission,
		MissingReward,
		MissionReward,
		MissionRefresh,
		ClassUp,
	}
	public enum G_SENSOR
	{
		OFF,
		LOW,
		MID,
		HIGH,
	}
	public enum HomeSub
	{
		None,
		Start,
		MyInfo,
		Option,
		Store,
		Promotion,
		Notice,
		UpdateIssue,
		MyAlbum,
		privacy,
		Adpopcorn,
		AdMop,
	}
	public enum KEYSELECT
	{
		/// <summary>
		/// The explicit values skip 3, so casting an int from 1 to 5 can give a value that is not a
		/// named member.
		/// </summary>
		Key_1 = 1,
		Key_2 = 2,
		Key_4 = 4,
		Key_5 = 5,
	}
	public enum LoadScene
	{
		GUI,
		Play,
		Empty,
	}
	public enum LoginType
	{
		None,
		GuestLogin,
		FormalLogin,
		SignUp,
		ChangeFormal,
		AlreadyUseDevice,
	}
	public enum MainMaterialType
	{
		None,
		Title,
		Home,
		MainContents,
	}
	public enum MainMenus 
	{
		None,
		MUSICLIST_MusicList,
		MUSICLIST_Sort,
		MUSICLIST_MyAlbum,
		MUSICLIST_Search,

		SELECTMUSIC_Artist,
		SELECTMUSIC_AddFavorite,
		SELECTMUSIC_DetailInfo,
		SELECTMUSIC_Purchase,
		SELECTMUSIC_DelFavorite,
		
		OPTION_Setup,
		OPTION_Optimize,
		OPTION_Support,
		OPTION_Community,

		MYINFO_Inventory,
		MYINFO_Account,
		MYINFO_Recipe,
		
		STORE_Cash,
		STORE_Gem,
		STORE_Item,
		STORE_Coin,
		STORE_Music,

		RESULT_Home,
		RESULT_MusicSelect,
		RESULT_Retry,
		RESULT_NextPlayRandom,

		MYINFO_Mission,
		/// <summary>
		/// MAX is 27, one past MYINFO_Mission at 26, and so equals the number of members declared
		/// before it.
		/// </summary>
		MAX,
			
	}

	public enum OPTIMIZE
	{
		HIGH_QUALITY,
		BALANCE,
		HIGH_PERFORMANCE,
		CUSTOM,
	}
	public enum PATTERN
	{
		None,
		Mirror,
		Random,
		SuperRandom,
		BigPattern,
	}
	public enum PlatformType
	{
		None,
		Editor,
		Mobile,
		Facebook,
		HSP,
	}
	public enum PopupType
	{
		eMissionReward,
		eMissionClear,
		eMissionDetail,
	}
	public enum ProgressType
	{
		AUTO_INCREASE,
		AUTO_DECREASE,
		MANUAL_INCREASE,
		MANUAL_DECREASE,
	}
	public enum REQUEST_MUSICLIST_TYPE {
		BASIC,
		FILTER,
		BOUGHT,
		HIDDEN,
	}
	public enum RecipePurchaseType
	{
		NoSale,
		Gem,
		Point,
	}
	public enum ResultInfoItem
	{
		Top,
		Record,
		Score,
		Detail,
		Purchase,
		WordCollect,
	}
	public enum ReviewType
	{
	    Write,
	    Later,
	    ProvidedPoint,
	    End,
	}
	public enum StorePurchaseType
	{
		NoSale,
		Point,
		Gem,
		Search,
		Special,
		/// <summary>
		/// BuyPoint is fixed at 6, which leaves 5 without a name. BuyGem and BuyGem_2 follow as 7
		/// and 8.
		/// </summary>
		BuyPoint = 6,
		BuyGem,
		BuyGem_2,
	}
	/// <summary>
	/// Kind of a track of a chart, as its nType holds it.
	/// </summary>
	public enum TrackType
	{
		NOTE,
	}
	public enum SubMaterialType
	{
		None,
		MainContents,
		Christmas_MainContents,
		Store,
		MyInfo,
		Option,
		Tutorial_Title_L_En,
		Tutorial_Title_L_Kr,
		Tutorial_Title_P_En,
		Tutorial_Title_P_Kr,
		Tutorial_Chip_L_En,
		Tutorial_Chip_L_Kr,
		Tutorial_Chip_P_En,
		Tutorial_Chip_P_Kr,
		MissingReward,
	}
	public enum SubMenus
	{
		None,
		KeySelect,
		DifficultySelect,
		SpeedSelect,
		ChipSelect,
		
		MUSICLIST_All,
		FILTER0,
		FILTER1,
		FILTER2,
		MUSICLIST_SID,
		
		SORT_Difficuty,
		SORT_Artist,
		SORT_Title,
		SORT_Inventory,
		
		MYALBUM_List,
		MYALBUM_Edit,
		MYALBUM_Arrange,
		MYALBUM_Play,
		
		SEARCH_Title,
		SEARCH_Artist,
		SEARCH_Album,

		MYINFO_MyInfo,
		MYINFO_STATE,
		MYINFO_SNS,

		Result_Facebook,
		Result_Twitter,
		
		STOREMUSIC_Point,
		STOREMUSIC_Gem,
		STOREMUSIC_Search,

		STOREPOINTGEM_Point,
		STOREPOINTGEM_Gem,

		STOREITEM_Music,
		STOREITEM_Chip,

		INVENTORY_Music,	
		INVENTORY_Ticket,	
		
		OPTIMIZE_Preset,
		OPTIMIZE_Play,
		OPTIMIZE_UI,
	}

	/// <summary>
	/// Private, so only code inside GlobalEnum can use it.
	/// </summary>
	private enum InputFieldType
	{
		none,
		id,
		password,
		passwordConfirm,
		email
	}
	
}
