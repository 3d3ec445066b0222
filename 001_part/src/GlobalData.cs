using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Client-wide state that outlives scene loads: display and play options, login fields, the lobby
/// navigation choices, chip selection and the song being played. A plain object, not a component.
/// </summary>
public class GlobalData
{
	public delegate void delegateDisplayChange( ScreenOrientation orientation );

	private static GlobalData _instance = null;
	public static GlobalData Instance
	{
		get
		{
			if( _instance == null )
				_instance = new GlobalData();
			return _instance;
		}
	}

	public static MissionData Mission = new MissionData();

	delegateDisplayChange mDisplayChangeHandler = null;
	Dictionary<GlobalEnum.CHIP, ChipInfo> mChipInfos = new Dictionary<GlobalEnum.CHIP, ChipInfo>();

	#region Display
	public ScreenOrientation	CurrentDisplay		= ScreenOrientation.Portrait;
	public ScreenOrientation	g_NativeOrientation	= ScreenOrientation.Portrait;
	#endregion

	#region Options
	public int						OptionSpeed			= 1;
	public GlobalEnum.KEYSELECT		OptionKey			= GlobalEnum.KEYSELECT.Key_1;
	public GlobalEnum.DIFFICULTY	OptionDifficulty	= GlobalEnum.DIFFICULTY.Easy;
	public bool						OptionAnimation		= true;
	public bool						OptionImage			= true;
	public bool						OptionEffect		= true;
	public GlobalEnum.OPTIMIZE		OptionOptimize		= GlobalEnum.OPTIMIZE.HIGH_QUALITY;
	#endregion

	#region Chips
	public GlobalEnum.CHIP	ChipActiveSelected	= GlobalEnum.CHIP.None;
	public GlobalEnum.CHIP	ChipPassiveSelected	= GlobalEnum.CHIP.None;
	public GlobalEnum.CHIP	ChipPatternSelected	= GlobalEnum.CHIP.None;
	public GlobalEnum.CHIP	FreeChip			= GlobalEnum.CHIP.None;
	public int				GemCountOfChip		= 0;
	public bool				IsShowFreeChip		= false;
	public bool				IsDemoPlay			= false;
	#endregion

	#region Login
	public bool					WasLogin			= false;
	public bool					TryFormal			= false;
	public string				UserName			= string.Empty;
	public string				Password			= string.Empty;
	public string				Email				= string.Empty;
	public GlobalEnum.LoginType	CurrentLoginType	= GlobalEnum.LoginType.None;
	public bool					bIsLogOut			= false;
	public object[]				data				= null;
	public bool					IsDevVersion		= false;
	#endregion

	#region Navigation
	public GlobalEnum.GUIType		g_LastGUI						= GlobalEnum.GUIType.Title;
	public GlobalEnum.ContentsSub	g_ActiveContents				= GlobalEnum.ContentsSub.None;
	public GlobalEnum.HomeSub		g_SelectedHome					= GlobalEnum.HomeSub.None;
	public GlobalEnum.MainMenus		g_SelectedMyInfo				= GlobalEnum.MainMenus.None;
	public GlobalEnum.MainMenus		g_eSelectedStoreMainmenu		= GlobalEnum.MainMenus.None;
	public GlobalEnum.SubMenus		g_eSelectedStoreSubmenu			= GlobalEnum.SubMenus.None;
	public bool						g_SelectedStoreAtMusicSelect	= false;
	// The song card as it was when a song was played or the store opened from it, to reopen it on return.
	public MusicSelectBase.SavedData	g_SavedMusicSelect				= null;
	public bool							g_SavedMusicSelectAlbumPlay		= false;
	public MUSIC_LIST_TYPE			g_eRequestMusiclistBasicType	= MUSIC_LIST_TYPE.ALL;
	#endregion

	#region Play
	public NowPlayData	g_NowPlayData	= new NowPlayData();
	public bool			isExistMyAlbum	= false;
	public string DEFAULT_ALBUM_NAME1
	{
		get { return GetString( StringDataEnum.SNSText.MYALBUM_DEFAULT ); }
	}
	#endregion

	#region Home
	public bool					ShowHomeNotice		= false;
	public int					NoticeDate			= 0;
	public Texture2D			notifycation		= null;
	public GlobalEnum.ReviewType	ShowReview		= GlobalEnum.ReviewType.Write;
	public int					ReviewReward		= 0;
	public bool					ShowInduceFormal	= true;
	public bool					m_bChristmas		= false;
	public bool					ShowInmobiPreset	= false;
	public DateTime				InmobiShowTime		= DateTime.MinValue;
	#endregion

	/// <summary>
	/// A new start reads back the display and the optimize options kept by the last one.
	/// </summary>
	GlobalData()
	{
		CurrentDisplay = (ScreenOrientation)PlayerPrefs.GetInt( "OptionDisplay", (int)CurrentDisplay );
		OptionOptimize = (GlobalEnum.OPTIMIZE)PlayerPrefs.GetInt( "OptionOptimize", (int)OptionOptimize );
		OptionEffect = PlayerPrefs.GetInt( "OptionEffect", 1 ) == 1;
		OptionAnimation = PlayerPrefs.GetInt( "OptionAnimation", 1 ) == 1;
		OptionImage = PlayerPrefs.GetInt( "OptionImage", 1 ) == 1;
	}

	/// <summary>
	/// There is no string table: every key reads as its own name.
	/// </summary>
	public static string GetString( Enum key )
	{
		return key.ToString();
	}

	public static bool IsHD()
	{
		return true;
	}

	#region Display Functions
	public float GetOrientationAngle()
	{
		return 0.0f;
	}

	/// <summary>
	/// Asks the device for the new orientation, then tells every registered handler.
	/// </summary>
	public void DisplayChange( ScreenOrientation orientation )
	{
		CurrentDisplay = orientation;
		PlayerPrefs.SetInt( "OptionDisplay", (int)orientation );
		SOLVETRA_System_Helper.Instance.SetOrientation( orientation );

		if( mDisplayChangeHandler != null )
			mDisplayChangeHandler( orientation );
	}

	public void AddDisplayChangeHandler( delegateDisplayChange handler )
	{
		mDisplayChangeHandler -= handler;
		mDisplayChangeHandler += handler;
	}

	public void RemoveDisplayChangeHandler( delegateDisplayChange handler )
	{
		mDisplayChangeHandler -= handler;
	}

	/// <summary>
	/// Asks the device again for the current orientation (the app back in front may have lost it).
	/// </summary>
	public void UpdateCameraOrientation( bool bForce )
	{
		SOLVETRA_System_Helper.Instance.SetOrientation( CurrentDisplay );
	}
	#endregion

	#region Play Functions
	/// <summary>
	/// Sets the optimize preset and the options it stands for (HIGH_QUALITY all on, BALANCE the play
	/// effects only, HIGH_PERFORMANCE all off; CUSTOM keeps them as they are), and keeps them for the
	/// next start.
	/// </summary>
	public void SetOptimize( GlobalEnum.OPTIMIZE preset )
	{
		OptionOptimize = preset;
		if( preset != GlobalEnum.OPTIMIZE.CUSTOM )
		{
			OptionEffect = ( preset != GlobalEnum.OPTIMIZE.HIGH_PERFORMANCE );
			OptionAnimation = OptionImage = ( preset == GlobalEnum.OPTIMIZE.HIGH_QUALITY );
		}
		PlayerPrefs.SetInt( "OptionOptimize", (int)preset );
		PlayerPrefs.SetInt( "OptionEffect", OptionEffect ? 1 : 0 );
		PlayerPrefs.SetInt( "OptionAnimation", OptionAnimation ? 1 : 0 );
		PlayerPrefs.SetInt( "OptionImage", OptionImage ? 1 : 0 );
	}

	/// <summary>
	/// The key count and difficulty options named as KEY_LEVEL_TYPE, e.g. Key_4 and Hard give
	/// KEY4_HARD; a pair with no such name gives 0.
	/// </summary>
	public byte GetKeyLevelType()
	{
		string name = "KEY" + (int)OptionKey + "_" + OptionDifficulty.ToString().ToUpper();
		KEY_LEVEL_TYPE type;
		if( Enum.TryParse<KEY_LEVEL_TYPE>( name, out type ) == false )
			return 0;
		return (byte)type;
	}

	/// <summary>
	/// The rank letter of a grade (0-100): S, A, B, C, D, and F below 60, a failing grade.
	/// </summary>
	public string GetRankTabel( byte grade )
	{
		if( grade >= 95 ) return "S";
		if( grade >= 90 ) return "A";
		if( grade >= 80 ) return "B";
		if( grade >= 70 ) return "C";
		if( grade >= 60 ) return "D";
		return "F";
	}

	public void UpdatePlayCount()
	{
	}
	#endregion

	#region Chip Functions
	public ChipInfo GetChipInfo( GlobalEnum.CHIP chip )
	{
		ChipInfo info = null;
		mChipInfos.TryGetValue( chip, out info );
		return info;
	}

	public void ChipSelectedForPacket( ref string chipName )
	{
	}

	public void ChangeShopGameMoneyToChipInfo( List<ShopGameMoneyItem> list )
	{
	}
	#endregion
}
