/*
 * FailShowVideo falls back to requesting the AdMob helper's video banner view.
 */
using UnityEngine;

public class TapJoy : SOLVETRA_NativeCallbackBase
{
	public void FailShowVideo()
	{

		SOLVETRA_AdMob_Helper.Instance.showAdVideoBanner();
	}

}
