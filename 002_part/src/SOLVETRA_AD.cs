/*
 * Receives native callbacks for ad event views and rewards, logs each one, and raises the matching
 * static delegate when one is assigned. The Trigger methods are private, so outside code can reach
 * them only by name, as Unity messaging does. Only the reward callback parses its argument.
 */
using UnityEngine;


public class SOLVETRA_AD : SOLVETRA_NativeCallbackBase
{

	public delegate void SuccesseReciveADFresca();
	public static SuccesseReciveADFresca OnSuccesseReciveADFresca = null;
	private void TriggerSuccesseReciveADFresca()
	{
        Debug.Log("*************[Unity] TriggerSuccesseReciveADFresca");
        if (OnSuccesseReciveADFresca != null)
		{
			OnSuccesseReciveADFresca();
		}
	}

	public delegate void FailReciveADFresca();
	public static FailReciveADFresca OnFailReciveADFresca = null;
	private void TriggerFailReciveADFresca()
	{
        Debug.Log("*************[Unity] TriggerFailReciveADFresca");
        if (OnFailReciveADFresca != null)
        {
			OnFailReciveADFresca();
		}
	}

	public delegate void CloseADFrescaView();
	public static CloseADFrescaView OnCloseADFrescaView = null;
	/// <summary>
	/// arg is accepted but never read, so subscribers receive no payload.
	/// </summary>
	private void TriggerCloseADFrescaView(string arg)
	{
        Debug.Log("*************[Unity] TriggerCloseADFrescaView");
        if (OnCloseADFrescaView != null)
		{
			OnCloseADFrescaView();
		}
	}

	public delegate void OpenAdPopcornEventView();
	public static OpenAdPopcornEventView OnOpenAdPopcornEventView = null;
	private void TriggerOpenAdPopcornEventView()
	{
        Debug.Log("*************[Unity] TriggerOpenAdPopcornEventView");
        if (OnOpenAdPopcornEventView != null)
		{
			OnOpenAdPopcornEventView();
		}
	}


	public delegate void ClosedAdPopcornEventView();
	public static ClosedAdPopcornEventView OnClosedAdPopcornEventView = null;
	private void TriggerClosedAdPopcornEventView()
	{
        Debug.Log("*************[Unity] TriggerClosedAdPopcornEventView");
        if (OnClosedAdPopcornEventView != null)
		{
			OnClosedAdPopcornEventView();
		}
	}

	public delegate void AdPopcornEventComplete();
	public static AdPopcornEventComplete OnAdPopcornEventComplete = null;
	private void TriggerAdPopcornEventComplete()
	{
        Debug.Log("*************[Unity] TriggerAdPopcornEventComplete");
        if (OnAdPopcornEventComplete != null)
		{
			OnAdPopcornEventComplete();
		}
	}

	public delegate void AdPopcornRewardComplete(bool isSuccess, string message);
	public static AdPopcornRewardComplete OnAdPopcornRewardComplete = null;
	/// <summary>
	/// arg holds fields separated by '|': field 0 is the product id and field 1 is a bool success
	/// flag.
	/// </summary>
	private void TriggerAdPopcornRewardComplete(string arg)
	{
		// A missing or unparsable field falls back to an empty id or to false. For example,
		// 'item01|True' gives product_id 'item01' and isSucess true.
		string product_id =  ParseTo<string>(0, arg, string.Empty);
		bool isSucess =  ParseTo<bool>(1, arg, false);

        Debug.Log("*************[Unity] TriggerAdPopcornRewardComplete");
        if (OnAdPopcornRewardComplete != null)
		{
			// The delegate receives the values in (success, id) order, which is the reverse of
			// their order in the message.
			OnAdPopcornRewardComplete(isSucess, product_id);

		}
	}
}
