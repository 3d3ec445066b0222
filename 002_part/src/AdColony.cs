/*
 * Receives ad-video start, end and failure messages on a MonoBehaviour and forwards each one to a
 * static delegate, so other scripts can react without holding a reference to this component. Each
 * handler does nothing when its delegate is unassigned.
 */
using UnityEngine;

public class AdColony : SOLVETRA_NativeCallbackBase
{
	//adcolony 영상 시작
	public delegate void AdColonyVideoStartResponseDelegate();
	public static AdColonyVideoStartResponseDelegate OnAdcolonyStartResponseHandler = null;
	/// <summary>
	/// The msg argument is not read here; only the failure handler passes its message on.
	/// </summary>
	public void videoStart(string msg)
	{
		if (OnAdcolonyStartResponseHandler != null)
		{
			OnAdcolonyStartResponseHandler();
		}
	}
	
	//adcolony 영상 끝
	public delegate void AdColonyVideoEndResponseDelegate();
	public static AdColonyVideoEndResponseDelegate OnAdcolonyEndResponseHandler = null;
	public void videoEnd(string msg)
	{
		if(OnAdcolonyEndResponseHandler!=null)
		{
			OnAdcolonyEndResponseHandler();
		}
	}

	//adcolony fail
	public delegate void AdColonyFailResponseDelegate(string msg);
	public static AdColonyFailResponseDelegate OnAdColonyFailResponseHandler = null;
	public void adcolonyFail(string msg)
	{
		if(OnAdColonyFailResponseHandler!=null)
		{
			OnAdColonyFailResponseHandler(msg);
		}
	}

}
