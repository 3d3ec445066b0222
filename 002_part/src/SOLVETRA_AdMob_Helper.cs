/*
 * A singleton for AdMob commands. It covers initialisation with a screen-margin mode, banners, two
 * video views, a popup, hiding progress and a Vungle video. Each command is sent by its enum name
 * through Request. Public flags set by other code suppress the popup during certain flows.
 */
using UnityEngine;

public class SOLVETRA_AdMob_Helper : SOLVETRA_NativeBase
{
	/// <summary>
	/// These five flags are checked by ShowAdPopup, and any one that is true blocks the popup.
	/// </summary>
	public bool isTicket = false;
	public bool randomPlay = false;
	public bool isPurchaseMusic = false;
	public bool isRetryPlay = false;
	public bool isUnlock = false;
	/// <summary>
	/// Only 'LeftRight' and 'UpsideDown' are passed on to adMobInit; any other value is sent as
	/// 'Non'.
	/// </summary>
	public string screenMarginBlocks = "Non";
	// Singleton
	public SOLVETRA_AdMob_Helper ()
	{
	}
	private static SOLVETRA_AdMob_Helper _Instance = null;
	public static SOLVETRA_AdMob_Helper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_AdMob_Helper ();
			return _Instance;
		}
	}
	
	protected enum eSOLVETRAAdMobCommand
	{
		adMobInit,
		ShowAdBanner,
		removeBanner,
		ShowAdPopup,
		showAdVideoBanner,
		showAdVideoBannerTypeTwo,
		hideProgress,
		showVungle
	}

	//---- AdMob initialize
	public void adMobInit()
	{
		// Example: with screenMarginBlocks set to 'Top', the request becomes 'adMobInit|Non'.
		if (screenMarginBlocks.Equals ("LeftRight"))
		{
			Request (MakeRequest(eSOLVETRAAdMobCommand.adMobInit.ToString(), "LeftRight"));
		}
		else if(screenMarginBlocks.Equals("UpsideDown")){
			Request (MakeRequest(eSOLVETRAAdMobCommand.adMobInit.ToString(), "UpsideDown"));
		}
		else
		{
			Request (MakeRequest(eSOLVETRAAdMobCommand.adMobInit.ToString(), "Non"));
		}
	}

	//*** AdMob Banner
	public void ShowAdBanner()
	{
		Request (eSOLVETRAAdMobCommand.ShowAdBanner.ToString());
		Debug.Log ("- Display AdMop Banner -");
	}

	//** AdMob remove Banner
	public void removeBanner()
	{
		Request (eSOLVETRAAdMobCommand.removeBanner.ToString());
		Debug.Log ("- Remove AdMop Banner -");
	}

	//--- show Video View
	public void showAdVideoBanner()
	{
		Request (eSOLVETRAAdMobCommand.showAdVideoBanner.ToString());
	}
	
	public void showAdVideoBannerTypeTwo()
	{
		Request (eSOLVETRAAdMobCommand.showAdVideoBannerTypeTwo.ToString());
	}

	////--- Show AdMob Popup
	public void ShowAdPopup()
	{
		// The request is sent only when all five flags are false.
		if(isTicket || randomPlay || isPurchaseMusic || isRetryPlay || isUnlock)
		{
			return;
		}

		Request (eSOLVETRAAdMobCommand.ShowAdPopup.ToString()); 
		randomPlay = false;
		isRetryPlay = false;
		isPurchaseMusic = false;
		isUnlock = false;
	}

	public void showVungle()
	{
		Request(eSOLVETRAAdMobCommand.showVungle.ToString());
	}

	/// <summary>
	/// The method name is spelled as it stands and sends the hideProgress command.
	/// </summary>
	public void hideProgerss ()
	{
		Request (eSOLVETRAAdMobCommand.hideProgress.ToString());
	}

	#region implemented abstract members of SOLVETRA_NativeBase
	
	protected override string GetCommandKey ()
	{
		return "SOLVETRAAdMobCommand";
	}
	
	protected override string GetResultKey ()
	{
		return "SOLVETRAAdMobResult";
	}
	
	protected override bool IsValid ()
	{
		return true;
	}
	#endregion
}
