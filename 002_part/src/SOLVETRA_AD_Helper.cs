/*
 * A singleton that ties the base native-request machinery to its own command and result keys. It
 * also lists the ad network types and command names used on that channel.
 */
using UnityEngine;

public class SOLVETRA_AD_Helper : SOLVETRA_NativeBase
{
	// Singleton
	public SOLVETRA_AD_Helper ()
	{
	}
	private static SOLVETRA_AD_Helper _Instance = null;
	/// <summary>
	/// The instance is created on first access and reused after that.
	/// </summary>
	public static SOLVETRA_AD_Helper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_AD_Helper ();
			return _Instance;
		}
	}

	//==========================================================================

	#region implemented abstract members of SOLVETRA_NativeBase
	
	protected override string GetCommandKey ()
	{
		return "PBNADCommand";
	}
	
	protected override string GetResultKey ()
	{
		return "PBNADResult";
	}
	
	/// <summary>
	/// Because IsValid always returns true, Request never takes its invalid-command branch for this
	/// helper.
	/// </summary>
	protected override bool IsValid ()
	{
		return true;
	}
	
		/// <summary>
		/// Unknown follows the four named networks.
		/// </summary>
		public enum eType
	{
		AdFresca, AdPopcorn, TapJoy, Inmobi, Unknown
	}

	protected enum ePBNADCommand
	{
        CreateAD,
		ShowAD,
        ShowPopiconAtHome,
		CloseAD,
		SetOrientation,
		ShowSCM,
		HideSCM
	}

	public void CreateAD (eType adType)
	{

	}
	
	public void ShowAD (eType adType)
	{

	}

	public void CloseAD (eType adType)
	{
		
	}

	public void SetOrientation(ScreenOrientation orientation)
	{

	}

	public void ShowPopiconAtHome()
	{

	}

	public void ShowSCM(int grade)
	{

	}

	public void HideSCM()
	{

	}
	#endregion
}
