using UnityEngine;

/// <summary>
/// Commands to the device's in-app purchase module: start a payment, re-deliver pending receipts,
/// and clear, confirm or finish a payment once the server has answered. The device answers
/// through SOLVETRA_IAP.
/// </summary>
public class SOLVETRA_IAP_Helper : SOLVETRA_NativeBase
{
// Singleton
	public SOLVETRA_IAP_Helper ()
	{
	}
	private static SOLVETRA_IAP_Helper _Instance = null;
	public static SOLVETRA_IAP_Helper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_IAP_Helper ();
			return _Instance;
		}
	}

	/// <summary>
	/// The Google Play receipt being checked by the server.
	/// </summary>
	public string mSignedData = string.Empty;
	public string mSignature = string.Empty;

	#region implemented abstract members of SOLVETRA_NativeBase

	protected override string GetCommandKey ()
	{
		return "SOLVETRAIAPCommand";
	}

	protected override string GetResultKey ()
	{
		return "SOLVETRAIAPResult";
	}

	protected override bool IsValid ()
	{
		return true;
	}
	#endregion

	protected enum eSOLVETRAIAPCommand
	{
		IAPRequestPayment,
		IAPCheckPayment,
		IAPCheckPurchase,
		IAPPaymentClear,
		IAPPaymentRequestGC,
		Confirm,
	}

	public void IAPRequestPayment(string productId, long usn)
	{
		Request(MakeRequest(eSOLVETRAIAPCommand.IAPRequestPayment.ToString(), productId, usn));
	}

	/// <summary>
	/// Asks the device to deliver again a payment whose receipt the server has not taken yet.
	/// </summary>
	public bool IAPCheckPayment()
	{
		return RequestBool(eSOLVETRAIAPCommand.IAPCheckPayment.ToString());
	}

	public bool IAPCheckPurchase()
	{
		return RequestBool(eSOLVETRAIAPCommand.IAPCheckPurchase.ToString());
	}

	public void IAPPaymentClear()
	{
		Request(eSOLVETRAIAPCommand.IAPPaymentClear.ToString());
	}

	/// <summary>
	/// Finishes a T store payment; data is coin, return_code, transaction_state, transaction_idx.
	/// </summary>
	public void IAPPaymentRequestGC(string[] data)
	{
		Request(MakeRequest(eSOLVETRAIAPCommand.IAPPaymentRequestGC.ToString(), data));
	}

	/// <summary>
	/// Consumes the Google Play purchase that the server accepted.
	/// </summary>
	public void Confirm()
	{
		Request(eSOLVETRAIAPCommand.Confirm.ToString());
	}
}
