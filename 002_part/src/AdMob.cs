/*
 * Forwards ad-video start, end and failure messages to static delegates that any script can
 * assign. A handler does nothing when its delegate is null.
 */
using UnityEngine;

public class AdMob : SOLVETRA_NativeCallbackBase
{
	//AdMob 시작
	public delegate void AdMobVideoStartResponseDelegate();
	public static AdMobVideoStartResponseDelegate OnAdMobStartResponseHandler = null;
	public void videoStart(string msg)
	{
		if (OnAdMobStartResponseHandler != null)
		{
			OnAdMobStartResponseHandler();
		}
	}
	
	//AdMob 끝
	public delegate void AdMobVideoEndResponseDelegate();
	public static AdMobVideoEndResponseDelegate OnAdMobEndResponseHandler = null;
	public void videoEnd(string msg)
	{
		if(OnAdMobEndResponseHandler!=null)
		{
			OnAdMobEndResponseHandler();
		}
	}
	
	//AdMob fail
	public delegate void AdMobFailResponseDelegate(string msg);
	public static AdMobFailResponseDelegate OnAdMobFailResponseHandler = null;
	/// <summary>
	/// adcolonyFail in this class raises OnAdMobFailResponseHandler and passes the message through
	/// unchanged.
	/// </summary>
	public void adcolonyFail(string msg)
	{
		if(OnAdMobFailResponseHandler!=null)
		{
			OnAdMobFailResponseHandler(msg);
		}
	}
}
