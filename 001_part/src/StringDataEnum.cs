/*
 * Declares int-backed enums nested in one class, one per category of text entry: account, alerts,
 * chips, menus, popups, tips, store and UI labels. Every member has an explicit value, and every
 * enum runs from 0 upward with no gaps, so its highest value plus one equals its member count.
 * Sixteen of the enums put a _None_ placeholder at 0. CHIPText, COLLECTION, OPTIMIZETip, PUSH and
 * TUTORIALText put a real entry at 0 instead. There are no methods or shared state; the enums are
 * used only as types and constants.
 */
using System;


/// <summary>
/// The class holds only nested enum types, so callers write names such as
/// StringDataEnum.AlertMsg.LOGIN_PLZ and need no instance of the class.
/// </summary>
public class StringDataEnum
{
	#region Account 가변 부분
	/// <summary>
	/// Values are set explicitly rather than by position, so moving lines keeps the numbers.
	/// Changing a number changes which member any saved or compared int maps to.
	/// </summary>
	public enum Account : int
	{
		_None_=0,
		WELCOME_NAVITEXT=1,
		MY_INFO_TIP_EMAIL=2,
	};
	#endregion Account 가변 부분
	#region AlertMsg 가변 부분
	/// <summary>
	/// Holds 74 members, valued 0 to 73. Several names recur in other enums with other numbers; for
	/// example, ALREADY_USE_DEVICE is 4 here and 25 in POPUPTEXT. Each enum is its own type, so
	/// these never clash, but casting an int from one enum to another picks an unrelated entry.
	/// </summary>
	public enum AlertMsg : int
	{
		_None_=0,
		EMAIL_NOT_FOUND_0=1,
		EMAIL_NOT_FOUND_1=2,
		MISMATCH_LOGIN_INFO=3,
		ALREADY_USE_DEVICE=4,
		SUCCESS_MAIL_SENDING=5,
		EMailRegisterSend=6,
		EMailRegisterIdle=7,
		EMailRegisterExpired=8,
		EMailRegisterFinish=9,
		LoginMethodSelect=10,
		DuplicateDevice=11,
		LOGIN_PLZ=12,
		MismatchInfo=13,
		DontUseBlockWord=14,
		DuplicateID=15,
		CompleteSignup=16,
		NotRegisteEmail=17,
		MismatchPassword=18,
		SendEmailConform=19,
		FailMailSending=20,
		SuccessMailSending=21,
		MUSICLOADING=22,
		DownloadFailed=23,
		MusicloadFailed=24,
		NEWMYALBUM=25,
		NEWMYALBUM_NEW=26,
		NEWMYALBUM_BUY=27,
		NEWMYALBUM_BUYGEM=28,
		FIRSTMAKEALBUM=29,
		CLEARMYALBUM=30,
		CLEARMYALBUM_CLEAR_MSG=31,
		CLEARMYALBUM_CLEAR_BTN=32,
		CLEARMYALBUM_CLEAR_OK=33,
		MYALBUM=34,
		MYALBUM_RENAME_FAIL=35,
		MYALBUM_ADD=36,
		MYALBUM_ADD_ALREADY=37,
		MYALBUM_FULL=38,
		COIN_NOT_ENOUGH=39,
		GEM_NOT_ENOUGH=40,
		PLAY_FAIL=41,
		SEARCH_STRINGLENGTH=42,
		NICKNAME_VALID_DUPLICATE=43,
		NICKNAME_VALID_LENGTH=44,
		NICKNAME_VALID_CHARACTER=45,
		LOGIN_DUPLICATION=46,
		FIND_PASSWORD_SUCCESS=47,
		FIND_PASSWORD_EMAIL_CONFIRM=48,
		DEMO_STORE=49,
		DEMO_STORE_YES=50,
		DEMO_STORE_NO=51,
		InvalidPassword=52,
		AlreadyExistAccount=53,
		AlreadyExistsEmail=54,
		ExistFormalID=55,
		ExistYourUSN=56,
		NotCertifyEmail=57,
		NotCertifyEmailDiff=58,
		NoExistAccount=59,
		/// <summary>
		/// This PURCHASE_CONFIRM is 60, while POPUPTEXT.PURCHASE_CONFIRM is 13, so the two values
		/// are not interchangeable.
		/// </summary>
		PURCHASE_CONFIRM=60,
		TICKET_REMAIN=61,
		TICKET_EXPIRE=62,
		SELECT_OPTIMIZE_OPTION=63,
		SHORT_POINT=64,
		PROVIDED_POINT=65,
		FIRST_LOGIN_REWARD=66,
		DeletedAccount=67,
		NotYetConfirmedAccount=68,
		SIGNUP_CHECK=69,
		SIGNUP_COMPLETE=70,
		FIND_ID=71,
		SIGNUPCONSENTALERT=72,
		SETUP_PUSH=73,
	};
	#endregion AlertMsg 가변 부분
	#region CHIPText 가변 부분
	/// <summary> 칩종류 or 특성 (1개) 입니다
	/// 보유/미보유 구분 없이 전체 관계 문구를 사용합니다
	/// code:ChipText</summary>
	public enum CHIPText : int
	{
		/// <summary>
		/// Entries come in pairs: each chip's _ID member sits at an even value and its text entry
		/// at the next odd value. For example, Medicine_ID is 2 and Medicine is 3, so value / 2
		/// gives the pair's position (1) and value % 2 separates the ID entry (0) from the text
		/// entry (1). There are twenty pairs, from 0 to 39. The entry at 0 is None_ID, a real pair
		/// member, so default(CHIPText) reads as None_ID.
		/// </summary>
		None_ID=0,
		None=1,
		Medicine_ID=2,
		Medicine=3,
		JamTime_ID=4,
		JamTime=5,
		GemPlus_ID=6,
		GemPlus=7,
		OneTouch_ID=8,
		OneTouch=9,
		Medicine_X2_ID=10,
		Medicine_X2=11,
		LiteShield_ID=12,
		LiteShield=13,
		Explosion_ID=14,
		Explosion=15,
		MissCare_ID=16,
		MissCare=17,
		FlashBack_ID=18,
		FlashBack=19,
		RelieveJuddge_ID=20,
		RelieveJuddge=21,
		Explosion_X2_ID=22,
		Explosion_X2=23,
		MissCare_X2_ID=24,
		MissCare_X2=25,
		FlashBack_X2_ID=26,
		FlashBack_X2=27,
		RelieveJuddge_X2_ID=28,
		RelieveJuddge_X2=29,
		LifeRecovery_ID=30,
		LifeRecovery=31,
		Mirror_ID=32,
		Mirror=33,
		Random_ID=34,
		Random=35,
		SuperRandom_ID=36,
		SuperRandom=37,
		BigPattern_ID=38,
		BigPattern=39,
	};
	#endregion CHIPText 가변 부분
	#region COLLECTION 가변 부분
	/// <summary>
	/// There is no placeholder here, so default(COLLECTION), including an unassigned field of this
	/// type, reads as COLLECTION_GET.
	/// </summary>
	public enum COLLECTION : int
	{
		COLLECTION_GET=0,
		RECIPE_COMPLETE=1,
		CHANCE_FAILED=2,
	};
	#endregion COLLECTION 가변 부분
	#region ContentsSub 가변 부분
	/// <summary> 옵션과 주요 서브 기능입니다
	/// code:SubContentsText</summary>
	public enum ContentsSub : int
	{
		_None_=0,
		MusicSelect=1,
		SelectedMusic=2,
		Store=3,
		MyInfo=4,
		Option=5,
		Result=6,
	};
	#endregion ContentsSub 가변 부분
	#region DIFFICULTY 가변 부분
	/// <summary>
	/// Normal_Short takes 3, between Normal and Hard, which pushes Hard to 4. A range check such as
	/// value &gt; Normal therefore also matches Normal_Short.
	/// </summary>
	public enum DIFFICULTY : int
	{
		_None_=0,
		Easy=1,
		Normal=2,
		Normal_Short=3,
		Hard=4,
	};
	#endregion DIFFICULTY 가변 부분
	#region KEYSELECT 가변 부분
	/// <summary>
	/// Member names do not match their values: Key_4 is 3 and Key_5 is 4. Casting a key count of 4
	/// to this type therefore yields Key_5, not Key_4.
	/// </summary>
	public enum KEYSELECT : int
	{
		_None_=0,
		Key_1=1,
		Key_2=2,
		Key_4=3,
		Key_5=4,
	};
	#endregion KEYSELECT 가변 부분
	#region MainMenus 가변 부분
	/// <summary> 주요 상위 Navi 기능 텍스트 입니다
	/// 곡 리스트, 검색, 옵션, 인벤토리, Account, 아티스트, 구매, 효과
	/// code:MainMenu</summary>
	public enum MainMenus : int
	{
		/// <summary>
		/// Members are grouped by the prefix of their screen and numbered 1 to 16 in that order.
		/// Adding an entry inside a group means renumbering every later member by hand.
		/// </summary>
		_None_=0,
		MUSICLIST_MusicList_NAVITEXT=1,
		MUSICLIST_Sort_NAVITEXT=2,
		MUSICLIST_MyAlbum_NAVITEXT=3,
		MUSICLIST_Search_NAVITEXT=4,
		OPTION_Option_NAVITEXT=5,
		MYINFO_Inventory_NAVITEXT=6,
		MYINFO_Account_NAVITEXT=7,
		SELECTMUSIC_Artist_NAVITEXT=8,
		SELECTMUSIC_AddFavorite_NAVITEXT=9,
		SELECTMUSIC_DetailInfo_NAVITEXT=10,
		SELECTMUSIC_Purchase_NAVITEXT=11,
		SELECTMUSIC_DelFavorite_NAVITEXT=12,
		RESULT_Home_NAVITEXT=13,
		RESULT_MusicSelect_NAVITEXT=14,
		RESULT_Retry_NAVITEXT=15,
		RESULT_NextPlayRandom_NAVITEXT=16,
	};
	#endregion MainMenus 가변 부분
	#region NOTICETEXT 가변 부분
	public enum NOTICETEXT : int
	{
		/// <summary>
		/// Titles and contents alternate, with NoticeTitle1 at 1 and NoticeContent1 at 2. The
		/// content for a title is therefore the title's value plus one, and NoticeCheck follows at
		/// 5.
		/// </summary>
		_None_=0,
		NoticeTitle1=1,
		NoticeContent1=2,
		NoticeTitle2=3,
		NoticeContent2=4,
		NoticeCheck=5,
	};
	#endregion NOTICETEXT 가변 부분
	#region Network 가변 부분
	public enum Network : int
	{
		_None_=0,
		DISCONNECTED=1,
		MAINTENANCE=2,
	};
	#endregion Network 가변 부분
	#region OPTIMIZETip 가변 부분
	public enum OPTIMIZETip : int
	{
		/// <summary>
		/// The first real entry takes 0, so default(OPTIMIZETip) reads as MOTION, not as an empty
		/// value.
		/// </summary>
		MOTION=0,
		HIGH_QUALITY=1,
		BALANCE=2,
		HIGH_PERFORMANCE=3,
		CUSTOM=4,
		EFFECT=5,
		IMAGE=6,
		VIBRATION=7,
		SFX=8,
		ANIMATION=9,
		MUSIC_LIST=10,
	};
	#endregion OPTIMIZETip 가변 부분
	#region PATTERN 가변 부분
	public enum PATTERN : int
	{
		/// <summary>
		/// Each pattern is followed by its _Short form at the next value; for example, Mirror is 2
		/// and Mirror_Short is 3. None at 1 is a real pattern entry, separate from the _None_
		/// placeholder at 0.
		/// </summary>
		_None_=0,
		None=1,
		Mirror=2,
		Mirror_Short=3,
		Random=4,
		Random_Short=5,
		SuperRandom=6,
		SuperRandom_Short=7,
	};
	#endregion PATTERN 가변 부분
	#region POPUPTEXT 가변 부분
	/// <summary> 긴 설명이 들어갈 팝업 관련 텍스트 입니다
	/// code:PopupMessage</summary>
	public enum POPUPTEXT : int
	{
		/// <summary>
		/// Holds 75 members, valued 0 to 74. Its SNS_, EMAIL_VERIFY_ and CHIP_ADVICE_ entries sit
		/// in consecutive runs.
		/// </summary>
		_None_=0,
		PurchaseSelect_WebStore=1,
		PurchaseSelect_AppStore=2,
		PurchaseSelect=3,
		PurchaseSelect2=4,
		Title_ChangeDisplayMode=5,
		SelectDisplayMode=6,
		VersionCheck=7,
		ALBUMPLAY=8,
		ALBUMPLAY_MSG=9,
		ALBUMPLAY_SEQ_BTN=10,
		ALBUMPLAY_RANDOM_BTN=11,
		PURCHASE_TITLE=12,
		PURCHASE_CONFIRM=13,
		SNS_TITLE=14,
		SNS_NEW_RANK=15,
		SNS_CHANG_RANK=16,
		SNS_S_RANK=17,
		SNS_PERFECT=18,
		SNS_NEW_RECORD=19,
		NO_COIN=20,
		MAIL_REGISTER=21,
		SELECT_LOGIN_METHOD=22,
		GUEST_LOGIN=23,
		WELCOME_GUEST_USER=24,
		ALREADY_USE_DEVICE=25,
		MISMATCH_LOGIN_INFO=26,
		MISMATCH_MAIL_INFO=27,
		VALID_ID=28,
		WELCOME_FORMAL_USER=29,
		FIND_PASSWORD=30,
		EMAIL_TITLE=31,
		EMAIL_NOT_FOUND=32,
		FIND_PASSWORD_CONFIRM=33,
		FAIL_MAIL_SENDING=34,
		SUCCESS_MAIL_SENDING=35,
		EMAIL_VERIFY=36,
		EMAIL_VERIFY_SENDING=37,
		EMAIL_VERIFY_NOT_YET=38,
		EMAIL_VERIFY_EXFIRE=39,
		EMAIL_VERIFY_FINISH=40,
		EDIT_USER_NAME=41,
		REVIEW=42,
		ALREADY_RECEIVED_REVIEW=43,
		CHIP_ADVICE_TITLE=44,
		CHIP_ADVICE_ALERT=45,
		CHIP_ADVICE_REFUSAL=46,
		CHIP_ADVICE_USE=47,
		FIND_EMAIL_ALERT=48,
		NICKNAME=49,
		NICKNAME_TITLE=50,
		FIND_ID=51,
		INDUCE_FORMAL_0=52,
		INDUCE_FORMAL_1=53,
		REGISTER_LATER=54,
		REGISTER_NOW=55,
		ALREADY_REGISTERED_0=56,
		ALREADY_REGISTERED_1=57,
		DEVICE_IS_NOT_SUPPORT=58,
		CLASSUP=59,
		SIGNUP_CHECK_TEXT=60,
		SIGNUP_CHECK_TOGGLE=61,
		Clause=62,
		Join=63,
		SignUpConsent=64,
		SIGNUPCONSENTALERT=65,
		CODECALLSUCCESS=66,
		SIGNUPCONSENTWARNING=67,
		CODECALLERROR_A=68,
		CODECALLERROR_B=69,
		ADCOLONY_POINT_EXCEED=70,
		ADCOLONY_POINT_SHORT=71,
		ADCOLONY_LOAD=72,
		ADCOLONY_LIMITS=73,
		DISCONNECTED_SESSION=74,
	};
	#endregion POPUPTEXT 가변 부분
	#region PUSH 가변 부분
	public enum PUSH : int
	{
		/// <summary>
		/// These names also appear in AlertMsg, where they are 61 and 62. Here they are 0 and 1,
		/// and no placeholder exists, so the default value is TICKET_REMAIN.
		/// </summary>
		TICKET_REMAIN=0,
		TICKET_EXPIRE=1,
	};
	#endregion PUSH 가변 부분
	#region SNSText 가변 부분
	public enum SNSText : int
	{
		/// <summary>
		/// Several names mirror POPUPTEXT's SNS_ entries under other numbers: NEW_RANK is 2 here
		/// but SNS_NEW_RANK is 15 there, and CLASSUP is 12 here but 59 there.
		/// </summary>
		_None_=0,
		MYALBUM_DEFAULT=1,
		NEW_RANK=2,
		CHANGE_RANK=3,
		S_RANK=4,
		PERFECT=5,
		NEW_RECORD=6,
		DEFAULT=7,
		CAPTION=8,
		DESCRIPTION_TYPE1=9,
		DESCRIPTION_TYPE2=10,
		DESCRIPTION_TYPE3=11,
		CLASSUP=12,
	};
	#endregion SNSText 가변 부분
	#region ShopText 가변 부분
	public enum ShopText : int
	{
		/// <summary>
		/// Each currency has a base entry followed by Failed and Success at the next two values:
		/// gem at 1 to 3, coin at 4 to 6, item at 7 to 9. The two music failure entries at 10 and
		/// 11 have no base or success entry.
		/// </summary>
		_None_=0,
		SHOP_GEM=1,
		SHOP_GEMFailed=2,
		SHOP_GEMSuccess=3,
		SHOP_COIN=4,
		SHOP_COINFailed=5,
		SHOP_COINSuccess=6,
		SHOP_ITEM=7,
		SHOP_ITEMFailed=8,
		SHOP_ITEMSuccess=9,
		SHOP_MUSIC_COINFailed=10,
		SHOP_MUSIC_GEMFailed=11,
	};
	#endregion ShopText 가변 부분
	#region StoreText 가변 부분
	public enum StoreText : int
	{
		_None_=0,
		STORE_VATInclude=1,
		STORE_IAP=2,
		STORE_IAPFailed=3,
		STORE_IAPInvalid=4,
		STORE_IAPSuccess=5,
		THANKYOU=6,
		STORE_IAP_TICKET=7,
		STORE_IAP_GEM=8,
	};
	#endregion StoreText 가변 부분
	#region SubMenus 가변 부분
	public enum SubMenus : int
	{
		/// <summary>
		/// The four selectors each pair a label with its _NAVITEXT entry at the next value; for
		/// example, KeySelect is 1 and KeySelect_NAVITEXT is 2. From 9 on, the list filters pair a
		/// _NAVITEXT entry with a _Short entry instead; for example, All_NAVITEXT is 9 and
		/// All_Short is 10.
		/// </summary>
		_None_=0,
		KeySelect=1,
		KeySelect_NAVITEXT=2,
		DifficultySelect=3,
		DifficultySelect_NAVITEXT=4,
		SpeedSelect=5,
		SpeedSelect_NAVITEXT=6,
		PatternSelect=7,
		PatternSelect_NAVITEXT=8,
		All_NAVITEXT=9,
		All_Short=10,
		New_NAVITEXT=11,
		New_Short=12,
		Hot_NAVITEXT=13,
		Hot_Short=14,
		Free_NAVITEXT=15,
		Free_Short=16,
	};
	#endregion SubMenus 가변 부분
	#region TIPText 가변 부분
	/// <summary> 긴설명이 들어갈 Tip
	/// code:TipMessage</summary>
	public enum TIPText : int
	{
		_None_=0,
		BUY_COIN=1,
		BUY_ITEM=2,
		BUY_CASH=3,
		DESCRIPTION_STORE=4,
		DESCRIPTION_MYALBUM=5,
		USE_JAMCOMBO=6,
		TOUCH_JAMCOMBO=7,
		MISS_COUNTER=8,
		DESCRIPTION_RANK=9,
		DESCRIPTION_DISPLAYMODE=10,
		MYINFO_ACCOUNT=11,
		DESCRIPTION_INVENTORY=12,
		SNS_SCOREUPLOAD=13,
		SNS_ONOFF=14,
		SIMPLEID=15,
		CHIP=16,
		REGULAR_MEMBER=17,
		TIP_LOADING=18,
	};
	#endregion TIPText 가변 부분
	#region TUTORIALText 가변 부분
	public enum TUTORIALText : int
	{
		/// <summary>
		/// Both entries use 0 and 1 with no placeholder, so default(TUTORIALText) reads as
		/// CHIP_IMPORMATION.
		/// </summary>
		CHIP_IMPORMATION=0,
		CHIP_BUTTON=1,
	};
	#endregion TUTORIALText 가변 부분
	#region UITEXT 가변 부분
	public enum UITEXT : int
	{
		/// <summary>
		/// This is the largest enum, with 131 members valued 0 to 130. Appending after REGISTER
		/// keeps every earlier number unchanged, while inserting mid-list needs manual renumbering
		/// to keep the values free of gaps.
		/// </summary>
		_None_=0,
		REMAINING_TIME=1,
		REMAINING_FREE_TIME=2,
		MINUTES=3,
		HOURS=4,
		DAY=5,
		SYNC_DESCRIPTION=6,
		TERMS=7,
		NOW_GAMES=8,
		UpdateProgressText=9,
		OKTEXT=10,
		AGREETEXT=11,
		Portrait=12,
		Landscape=13,
		DISPLAY=14,
		HOME=15,
		BACK=16,
		Speed=17,
		DOWNLOAD=18,
		DOWN=19,
		BI_TEXT=20,
		ACCOUNT=21,
		EMAIL=22,
		NICKNAME=23,
		LEVEL=24,
		CHANGE_DEVICE=25,
		MYMONEY=26,
		CASH=27,
		GEM=28,
		ITEM=29,
		COIN=30,
		OK=31,
		CANCEL=32,
		FACEBOOK_SHARED=33,
		TWITTER_SHARED=34,
		POPULARITY=35,
		LOADING=36,
		LOADING_SHORT=37,
		NOMUSIC=38,
		NOIMAGE=39,
		MYBEST_SCORE=40,
		RANKING_SCORE=41,
		PLAY_INFO=42,
		ACHIEVEMENT=43,
		ALBUM_RELEASE=44,
		NEW=45,
		NEW_RECORD=46,
		RENAME=47,
		CLEAR=48,
		BUY=49,
		SEARCH=50,
		TIP=51,
		DOWNLOADING=52,
		MUSICLOADING=53,
		PURCHASE=54,
		WALLET_VALUE=55,
		PRICE=56,
		FACEBOOK=57,
		TWITTER=58,
		NOTIFICATION=59,
		Purchase_OK=60,
		GUEST_USER_LOGIN=61,
		FORMAL_USER_LOGIN=62,
		FindPassword=63,
		Signup=64,
		Login=65,
		LOGOUT=66,
		ID=67,
		PASSWOR=68,
		PASSWORD_CONFIRM=69,
		SEND=70,
		TEXTFIELD_VALID_TYPE=71,
		TEXTFIELD_SAMPLE_EMAIL=72,
		FIND=73,
		VERIFY=74,
		CHANGE_FORMAL_USER=75,
		EMAIL_CONFIRM=76,
		FORMAL_USER_REWARD=77,
		ALERT=78,
		PURCHASE_MUSIC=79,
		STAMP_SUBREWARD=80,
		PURCHASE_RECIPE=81,
		GO_STORE=82,
		CASHPANEL_PURCHASE=83,
		EXIT_GAME=84,
		EXIT_NO=85,
		EXIT_YES=86,
		REVIEW_WRITE=87,
		REVIEW_LATER=88,
		REVIEW_CLOSE=89,
		FIND_ID_PASSWORD=90,
		HOMEPAGE=91,
		TEXTFIELD_NAME_VALID_TYPE=92,
		TEXTFIELD_BIRTHDAY_VALID_TYPE=93,
		TEXTFIELD_CELLPHONENUMBER_VALID_TYPE=94,
		TEXTFIELD_VERIFICATIONCODE_VALID_TYPE=95,
		ADDICT_FLIP_CARD_NOTICE=96,
		FLIP_CARD_REMAIN=97,
		MISSION_REMAIN_TIME=98,
		MOVE_EVENT_BUTTON=99,
		MISSION_TIP_NOTICE=100,
		MISSION_TIP_NOTICE_EVENT=101,
		MISSION_TIP_FINISH=102,
		MISSION_TIP=103,
		MISSION_FIRST_ITEM_NOTICE=104,
		MISSION_REFRESH_NOTICE=105,
		MISSION_REFRESH_AMOUNT=106,
		MISSION_REFRESH_TIME_LENGTH=107,
		MISSION_CLEAR_NOTICE=108,
		MISSION_EVENT_NOTICE=109,
		MISSION_EVENT_DETAIL=110,
		DETAIL_TEXT=111,
		CARD_SELECT_COUNTDOWN=112,
		PLEASE_SELECT_CARD=113,
		REWARD_RESULT=114,
		CARD_RESELECT_ENABLE=115,
		FLIP_CARD_WITH_POINT=116,
		MISSION_PROGRESS_PREIVEW=117,
		MISSION_REMAIN_COUNT=118,
		MISSION_REMAIN_COUNTS=119,
		DONT_SHOW_UP=120,
		DETAIL_RANKING_MORE=121,
		GRADE=122,
		EXP=123,
		LADDER_RECORD=124,
		LELVEL_UP=125,
		LELVEL_UP_GETITEM=126,
		LELVEL_UP_CONGRATULATION=127,
		LELVEL_UP_REWARD=128,
		LELVEL_UP_LADER=129,
		REGISTER=130,
	};
	#endregion UITEXT 가변 부분
}
