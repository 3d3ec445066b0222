using UnityEngine;

/// <summary>
/// The game's ad facade over the native ad bridge. Init prepares the ads that the server turned on
/// and forwards the closing of a Fresca ad, or its failure to load, to OnCloseAdFresca.
/// </summary>
public class AD
{
	public delegate void delegateCloseAdFresca();
	public static delegateCloseAdFresca OnCloseAdFresca = null;

	static AD s_Instance = null;

	public static AD GetInstance()
	{
		if( s_Instance == null )
		{
			s_Instance = new AD();
		}
		return s_Instance;
	}

	public void Init()
	{
		SOLVETRA_AD.OnCloseADFrescaView -= OnFrescaClosed;
		SOLVETRA_AD.OnCloseADFrescaView += OnFrescaClosed;
		SOLVETRA_AD.OnFailReciveADFresca -= OnFrescaClosed;
		SOLVETRA_AD.OnFailReciveADFresca += OnFrescaClosed;

		if( MNS.Singleton<NetworkData>.Instance.ADFresca )
		{
			SOLVETRA_AD_Helper.Instance.CreateAD( SOLVETRA_AD_Helper.eType.AdFresca );
		}
		if( MNS.Singleton<NetworkData>.Instance.ADPopcorn )
		{
			SOLVETRA_AD_Helper.Instance.CreateAD( SOLVETRA_AD_Helper.eType.AdPopcorn );
		}
	}

	static void OnFrescaClosed()
	{
		if( OnCloseAdFresca != null )
		{
			OnCloseAdFresca();
		}
	}
}
