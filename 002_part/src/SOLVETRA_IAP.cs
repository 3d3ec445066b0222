/*
 * Each Trigger method is reached by its method name from the native side with a single string.
 * ParseTo takes the field at a zero-based position, or the given default when that field is
 * missing or unreadable, and the typed values go to a static delegate. When that delegate is null
 * the trigger only logs; nothing is stored, so a receipt that arrives before a handler is bound is
 * not handed on later. Fields are read in the order the native side writes them, so changing a
 * position here changes which value each handler parameter receives.
 */
using UnityEngine;

/// <summary>
/// The device's in-app purchase answers. Each store's receipt comes as one message whose fields are
/// separated by "|"; its trigger splits the fields and calls the handler that Network bound for
/// this store build, if any.
/// </summary>
public class SOLVETRA_IAP : SOLVETRA_NativeCallbackBase
{
	public delegate void IAPPaymentReceiptEventWithGooglePlay(string signedData, string signature);
	/// <summary>
	/// Static, so one handler is shared by every SOLVETRA_IAP instance; assigning with = replaces
	/// whatever handler was bound before.
	/// </summary>
	public static IAPPaymentReceiptEventWithGooglePlay OnIAPPaymentReceiptEventWithGooglePlay = null;
	/// <summary>
	/// Expects "signedData|signature".
	/// </summary>
	private void TriggerIAPPaymentReceiptEventWithGooglePlay(string msg)
	{
		Debug.Log("*************[Unity] TriggerIAPPaymentReceiptEventWithGooglePlay");
		if (OnIAPPaymentReceiptEventWithGooglePlay != null)
		{
			// For example "abc|xyz" gives signedData "abc" and signature "xyz"; a message with no
			// "|" leaves the signature as the empty-string default.
			OnIAPPaymentReceiptEventWithGooglePlay(ParseTo<string>(0, msg, string.Empty),
			                                       ParseTo<string>(1, msg, string.Empty));
		}
	}

	public delegate void IAPPaymentNaverReceipt(string signedData, string signature);
	/// <summary>
	/// Same two-field layout as the Google Play receipt, but bound to its own static handler, so
	/// each store build listens on a separate delegate.
	/// </summary>
	public static IAPPaymentNaverReceipt OnIAPPaymentNaverReceipt = null;
	/// <summary>
	/// Expects "signedData|signature".
	/// </summary>
	private void TriggerIAPPaymentNaverReceipt(string msg)
	{
		Debug.Log("*************[Unity] TriggerIAPPaymentNaverReceipt");
		if (OnIAPPaymentNaverReceipt != null)
		{
			OnIAPPaymentNaverReceipt(ParseTo<string>(0, msg, string.Empty),
			                         ParseTo<string>(1, msg, string.Empty));
		}
	}

	public delegate void IAPPaymentTstoreReceiptEvent(string purchaseTime, string tid, string state, long transactionIdx);
	public static IAPPaymentTstoreReceiptEvent OnIAPPaymentTstoreReceiptEvent = null;
	/// <summary>
	/// Expects "purchaseTime|tid|state|transactionIdx", the time as yyyyMMddHHmmssfff.
	/// </summary>
	private void TriggerIAPPaymentTstoreReceiptEvent(string msg)
	{
		Debug.Log("*************[Unity] TriggerIAPPaymentTstoreReceiptEvent");
		if (OnIAPPaymentTstoreReceiptEvent != null)
		{
			// Only transactionIdx is converted, to a long that falls back to 0; the time is passed
			// on as text, unparsed.
			OnIAPPaymentTstoreReceiptEvent(ParseTo<string>(0, msg, string.Empty),
			                               ParseTo<string>(1, msg, string.Empty),
			                               ParseTo<string>(2, msg, string.Empty),
			                               ParseTo<long>(3, msg, 0));
		}
	}

	public delegate void IAPPaymentOllehReceiptEvent(string appId, string productId, string trId, string currentTime);
	public static IAPPaymentOllehReceiptEvent OnIAPPaymentOllehReceiptEvent = null;
	/// <summary>
	/// Expects "appId|productId|trId|currentTime", the time as yyyyMMddHHmmssfff.
	/// </summary>
	private void TriggerIAPPaymentOllehReceiptEvent(string msg)
	{
		Debug.Log("*************[Unity] TriggerIAPPaymentOllehReceiptEvent");
		if (OnIAPPaymentOllehReceiptEvent != null)
		{
			// All four fields, the time included, go on as raw strings, so any conversion is left
			// to the handler.
			OnIAPPaymentOllehReceiptEvent(ParseTo<string>(0, msg, string.Empty),
			                              ParseTo<string>(1, msg, string.Empty),
			                              ParseTo<string>(2, msg, string.Empty),
			                              ParseTo<string>(3, msg, string.Empty));
		}
	}

	public delegate void IAPPaymentAppsplayReceiptEvent(string iid, string purchaseType, string purchaseDeviceId, string orderId, string deviceIdList, string publicKey, string currentTime);
	public static IAPPaymentAppsplayReceiptEvent OnIAPPaymentAppsplayReceiptEvent = null;
	/// <summary>
	/// Expects "iid|purchaseType|purchaseDeviceId|orderId|deviceIdList|publicKey|currentTime".
	/// </summary>
	private void TriggerIAPPaymentAppsplayReceiptEvent(string msg)
	{
		Debug.Log("*************[Unity] TriggerIAPPaymentAppsplayReceiptEvent");
		if (OnIAPPaymentAppsplayReceiptEvent != null)
		{
			// Seven fields at positions 0 to 6; deviceIdList arrives as one field, so it cannot
			// itself contain a "|".
			OnIAPPaymentAppsplayReceiptEvent(ParseTo<string>(0, msg, string.Empty),
			                                 ParseTo<string>(1, msg, string.Empty),
			                                 ParseTo<string>(2, msg, string.Empty),
			                                 ParseTo<string>(3, msg, string.Empty),
			                                 ParseTo<string>(4, msg, string.Empty),
			                                 ParseTo<string>(5, msg, string.Empty),
			                                 ParseTo<string>(6, msg, string.Empty));
		}
	}

	public delegate void IAPPaymentPlasmaReceipt(string verifyUrl, string itemName, string itemId, string paymentId, string purchaseDate, string priceString);
	public static IAPPaymentPlasmaReceipt OnIAPPaymentPlasmaReceipt = null;
	/// <summary>
	/// Expects "verifyUrl|itemName|itemId|paymentId|purchaseDate|priceString".
	/// </summary>
	private void TriggerIAPPaymentPlasmaReceipt(string msg)
	{
		Debug.Log("*************[Unity] TriggerIAPPaymentPlasmaReceipt");
		if (OnIAPPaymentPlasmaReceipt != null)
		{
			// Six string fields passed through as text, the price included, with no conversion
			// here.
			OnIAPPaymentPlasmaReceipt(ParseTo<string>(0, msg, string.Empty),
			                          ParseTo<string>(1, msg, string.Empty),
			                          ParseTo<string>(2, msg, string.Empty),
			                          ParseTo<string>(3, msg, string.Empty),
			                          ParseTo<string>(4, msg, string.Empty),
			                          ParseTo<string>(5, msg, string.Empty));
		}
	}

	public delegate void IAPPaymentReceiptEvent(string productId, string transactionId, string receiptUTF8, bool isRestore);
	public static IAPPaymentReceiptEvent OnIAPPaymentReceiptEvent = null;
	/// <summary>
	/// Expects "productId|transactionId|receipt|isRestore", isRestore as True or False.
	/// </summary>
	private void TriggerIAPPaymentReceiptEvent(string msg)
	{
		Debug.Log("*************[Unity] TriggerIAPPaymentReceiptEvent");
		if (OnIAPPaymentReceiptEvent != null)
		{
			// isRestore falls back to false, so a message cut short before its fourth field
			// reaches the handler as a new purchase, not a restore.
			OnIAPPaymentReceiptEvent(ParseTo<string>(0, msg, string.Empty),
			                         ParseTo<string>(1, msg, string.Empty),
			                         ParseTo<string>(2, msg, string.Empty),
			                         ParseTo<bool>(3, msg, false));
		}
	}

	public delegate void IAPEvent(int eventIndex, string productId);
	public static IAPEvent OnIAPEvent = null;
	/// <summary>
	/// Expects "eventIndex|productId".
	/// </summary>
	private void TriggerIAPEvent(string msg)
	{
		Debug.Log("*************[Unity] TriggerIAPEvent");
		if (OnIAPEvent != null)
		{
			// A missing or unreadable index yields 0, the same value the handler receives for a
			// real event 0.
			OnIAPEvent(ParseTo<int>(0, msg, 0),
			           ParseTo<string>(1, msg, string.Empty));
		}
	}

	public delegate void AllPurchaseCompleted();
	public static AllPurchaseCompleted delegateOnAllPurchaseCompleted = null;
	/// <summary>
	/// Takes no message, unlike the other triggers, and only signals that the device has reported
	/// every purchase as completed.
	/// </summary>
	private void TriggerAllPurchaseCompleted()
	{
		Debug.Log("*************[Unity] TriggerAllPurchaseCompleted");
		if (delegateOnAllPurchaseCompleted != null)
		{
			delegateOnAllPurchaseCompleted();
		}
	}
}
