/*
 * A singleton for native view commands on its own command key. It shows the terms view, a web view
 * for a URL, and a loading view that can also be hidden. Each command is sent through Request by
 * its plain name.
 */
using UnityEngine;

public class SOLVETRA_NativeViewHelper : SOLVETRA_NativeBase
{
// Singleton

	public SOLVETRA_NativeViewHelper ()
	{
	}
	private static SOLVETRA_NativeViewHelper _Instance = null;
	public static SOLVETRA_NativeViewHelper Instance {
		get {
			if (_Instance == null)
				_Instance = new SOLVETRA_NativeViewHelper ();
			return _Instance;
		}
	}

	//==========================================================================

	#region implemented abstract members of SOLVETRA_NativeBase

	protected override string GetResultKey ()
	{
		return "SOLVETRANativeViewResult";
	}

	protected override string GetCommandKey ()
	{
		return "SOLVETRANativeViewCommand";
	}

	protected override bool IsValid ()
	{
		return true;
    }
	#endregion

	//===========================================================================
	public void IAPRequestPayment(string productId, long usn)
	{

	}

	public bool IAPCheckPurchase()
	{
		return false;
	}

	public bool IAPCheckPayment()
	{
		return false;
	}

	public void IAPPaymentClear()
	{

	}


    public void ShowTermsView()
    {
        LogWrite("ShowTermsView");
        Request("ShowTermsView");
    }

    public void ShowWebView(string url)
    {
        LogWrite("ShowWebView");
        // The URL is sent as one field after 'ShowWebView|', and any '|' inside it is not escaped.
        Request(MakeRequest("ShowWebView", url));
    }

	public void ShowLoadingView()
	{
		LogWrite("ShowLoadingView");
		// On iOS only the latest request under the command key is kept, so calling HideLoadingView
		// right after this one replaces it in PlayerPrefs.
		Request("ShowLoadingView");
	}

	public void HideLoadingView()
	{
		LogWrite("HideLoadingView");
		Request("HideLoadingView");
	}
}
