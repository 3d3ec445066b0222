/*
 * Wraps requests to the native system layer behind typed methods. Each method sends a command name
 * with optional arguments and, where needed, returns a string or bool from RequestString or
 * RequestBool. A few values are cached on the singleton: the device language and the MAC and
 * keychain addresses, with editor builds pre-filled from the host name so they never ask native
 * code. Alerts keep one pending handler in static fields; Alert stores it, and
 * OnAlertResultNotify, reached through SOLVETRA_System, takes it back out. Some methods substitute
 * fixed values off device or act only on Android.
 */
using UnityEngine;
using System;
using System.Net;

/// <summary>
/// Lazily created singleton that sends system commands under "SOLVETRASystemCommand". Commands go out as
/// the eSOLVETRACommand member names.
/// </summary>
public class SOLVETRA_System_Helper : SOLVETRA_NativeBase {
    private static SOLVETRA_System_Helper _Instance;

    public static SOLVETRA_System_Helper Instance {
        get {
            // Created on first access, which also runs the cache field initializers below.
            if (_Instance == null) {
                _Instance = new SOLVETRA_System_Helper ();
            }
            return _Instance;
        }
    }

    #region NativeBase Members
    /// <summary>
    /// Empty means not fetched yet; GetDeviceLanguage fills it once and keeps it for the life of
    /// the singleton.
    /// </summary>
    private string mCachedDeviceLanguage = string.Empty;

    /// <summary>
    /// Field initializers run when Instance first creates the object. In the OS X or Windows editor
    /// both caches start as the machine's host name, so GetMacAddress and GetKeychainAddress return
    /// it without a request. Elsewhere they start empty, and the first call asks the native side.
    /// </summary>
    private string mCachedMACAddress = ((Application.platform == RuntimePlatform.OSXEditor) || (Application.platform == RuntimePlatform.WindowsEditor)) ? Dns.GetHostName () : string.Empty;
    private string mCachedKeychainAddress = ((Application.platform == RuntimePlatform.OSXEditor) || (Application.platform == RuntimePlatform.WindowsEditor)) ? Dns.GetHostName () : string.Empty;

    protected override string GetCommandKey () {
        return "SOLVETRASystemCommand";
    }

    protected override string GetResultKey () {
        return "SOLVETRASystemResult";
    }

    protected override bool IsValid () {
        return true;
    }
    #endregion
    #region System request

    /// <summary>
    /// Most commands are sent as these member names via ToString, so a rename changes the string
    /// the native side matches, while reordering does not.
    /// </summary>
    protected enum eSOLVETRACommand {
        ALERT,
        GETVERSION,
        GETMODEL,
        ShowStatusBar,

        //general
        GetOSVersion,
        GetDeviceLanguage,
        GetIdentifier,
        GetBuildNumber,

        //push
        GetPushServiceDeviceToken,
        SetPushServiceBadgeCount,
        SetResignActiveDisconnectTime,
        NativeUnityPause,
        IsAppLaunchByPushService,
        ClearAppLaunchByPushService,
        GetMacAddress,
        GetKeychainAddress,
        GetLocation,
        SetOrientation,
        GetOrientation,
        NativeTest,
        AppIdentifier,
        GetDeviceManufacturer,
        ScheduleLocalNotification,
        CancelAllLocalNotifications,
        GetGameVersion,
        GetApplicationIdentifier,
        GetLanguage,
        CustomCenter,
        GetPushState,
        SetPushState,
    }
    #endregion
    #region MobileMessageBox functions

    /// <summary>
    /// Pending alert state is static and holds one alert. A second Alert before the first is
    /// answered overwrites the handler, event name and args, and the first alert's answer then goes
    /// to the second handler.
    /// </summary>
    public static string _AlertCallbackEventName = string.Empty;
    public delegate void AlertResultEventDelegate (int buttonIndex, string eventName, params object[] args);

    public static AlertResultEventDelegate _AlertResultEventHandler;
    public static object[] _AlertResultEventArgs;

    public void Alert (string message) {
        Alert ("Alert", message, null, null, string.Empty, null);
    }

    public void Alert (string title, string message) {
        Alert (title, message, null, null, string.Empty, null);
    }

    public void Alert (string title, string message, string[] buttonArray, AlertResultEventDelegate handler) {
        Alert (title, message, buttonArray, handler, string.Empty, null);
    }

    /// <summary>
    /// Builds a pipe-separated message: title "Notice", message "Quit?" and buttons {"Yes","No"}
    /// give "Notice|Quit?|Yes|No". With no buttons, only title and message are sent, and a pipe
    /// inside any text adds a field.
    /// </summary>
    public void Alert (string title, string message, string[] buttonArray, AlertResultEventDelegate handler, string eventName, params object[] args) {
        string alertMsg = title + "|" + message;

        if (buttonArray != null && buttonArray.Length > 0) {
            for (int i = 0; i < buttonArray.Length; i++)
                alertMsg = alertMsg + "|" + buttonArray [i];
        }

        Request (MakeRequest (eSOLVETRACommand.ALERT.ToString (), alertMsg));

        _AlertResultEventHandler = handler;
        _AlertCallbackEventName = eventName;
        _AlertResultEventArgs = args;
    }

    /// <summary>
    /// Handler, name and args are cleared before the call, so a handler may open the next alert.
    /// Each alert is answered at most once, and a result with no alert pending does nothing.
    /// </summary>
    public void OnAlertResultNotify (int buttonIndex) {
        AlertResultEventDelegate handler = _AlertResultEventHandler;
        string eventName = _AlertCallbackEventName;
        object[] args = _AlertResultEventArgs;
        _AlertResultEventHandler = null;
        _AlertCallbackEventName = string.Empty;
        _AlertResultEventArgs = null;
        if (handler != null) {
            handler (buttonIndex, eventName, args);
        }
    }

    #endregion

    #region VersionCompare functions
    public string GetVersion () {
        // Off Android and iOS no request is made, and the fixed string "99.0.0" is returned.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            return RequestString (MakeRequest (eSOLVETRACommand.GETVERSION.ToString ()));

        return "99.0.0";
    }
    #endregion

    #region OS version

    public string GetOSVersion () {
        return RequestString (MakeRequest (eSOLVETRACommand.GetOSVersion.ToString ()));
    }

    #endregion

    #region Device Language
    public string GetDeviceLanguage () {
        // Fetched once: off device, or when the native answer is null or empty, the value becomes
        // "en" and is cached, so later language changes on the device are not picked up.
        if (mCachedDeviceLanguage.Length <= 0) {
            string result = string.Empty;

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                result = RequestString (MakeRequest (eSOLVETRACommand.GetDeviceLanguage.ToString ()));

            if (string.IsNullOrEmpty (result)) {
                result = "en";
            }
            mCachedDeviceLanguage = result;
        }
        return mCachedDeviceLanguage;
    }

    #endregion

    #region device idenfier
    public string GetIdentifier () {
        return RequestString (MakeRequest (eSOLVETRACommand.GetIdentifier.ToString ()));
    }
    #endregion

    #region device build number
    public string GetBuildNumber () {
        return RequestString (MakeRequest (eSOLVETRACommand.GetBuildNumber.ToString ()));
    }
    #endregion
    #region device GetModel
    public string GetModel () {
        return RequestString (MakeRequest (eSOLVETRACommand.GETMODEL.ToString ()));
    }
    #endregion
    #region device SetResignActiveDisconnectTime
    public void SetResignActiveDisconnectTime (int seconds) {
        // Only sent on Android; on other platforms the call does nothing.
        if (Application.platform == RuntimePlatform.Android)
            Request (MakeRequest (eSOLVETRACommand.SetResignActiveDisconnectTime.ToString (), seconds));
    }
    #endregion
    #region NativeUnityPause
    public void NativeUnityPause (bool pause) {
        // The pause flag is passed as a bool argument, unlike SetPushState, which converts its
        // flag to text.
        Request (MakeRequest (eSOLVETRACommand.NativeUnityPause.ToString (), pause));
    }
    #endregion
    #region IOS StatusBar
    public void ShowStatusBar (bool bShow) {
        Request (MakeRequest (eSOLVETRACommand.ShowStatusBar.ToString (), bShow));
    }
    #endregion

    #region Push Message
    public string GetPushServiceDeviceToken () {
        return RequestString (MakeRequest (eSOLVETRACommand.GetPushServiceDeviceToken.ToString ()));
    }

    public void SetPushServiceBadgeCount (int count) {
        Request (MakeRequest (eSOLVETRACommand.SetPushServiceBadgeCount.ToString (), count));
    }

    public bool IsAppLaunchByPushService () {
        return RequestBool (MakeRequest (eSOLVETRACommand.IsAppLaunchByPushService.ToString ()));
    }

    public void ClearAppLaunchByPushService () {
        Request (MakeRequest (eSOLVETRACommand.ClearAppLaunchByPushService.ToString ()));
    }
    #endregion
    #region getMacAddress
    public string GetMacAddress () {
        // The cache keeps only non-empty answers, so after an empty reply the next call requests
        // again.
        if (string.IsNullOrEmpty (mCachedMACAddress)) {
            mCachedMACAddress = RequestString (MakeRequest (eSOLVETRACommand.GetMacAddress.ToString ()));
            return mCachedMACAddress;
        }
        return mCachedMACAddress;
    }
    #endregion

    #region GetKeychainAddress
    public string GetKeychainAddress () {
        // Same caching rule as GetMacAddress, with the fetched value also logged.
        if (string.IsNullOrEmpty (mCachedKeychainAddress)) {
            mCachedKeychainAddress = RequestString (MakeRequest (eSOLVETRACommand.GetKeychainAddress.ToString ()));
            Debug.LogWarning ("MONO_keychainaddress : " + mCachedKeychainAddress);
            return mCachedKeychainAddress;
        }
        return mCachedKeychainAddress;
    }
    #endregion  
    #region getLocation
    public string GetLocation () {
        return RequestString (MakeRequest (eSOLVETRACommand.GetLocation.ToString ()));
    }
    #endregion  
    #region getSetOrientation
    /// <summary>
    /// Only LandscapeLeft selects landscape; every other value forces Portrait. The landscape
    /// branch returns true on every path, and false comes back only when portrait is set but the
    /// width is still the longer side.
    /// </summary>
    public bool SetOrientation (ScreenOrientation orientation) {
        Debug.LogWarning ("MONO In SetOrientation! : " + orientation.ToString ());

        if (orientation == ScreenOrientation.LandscapeLeft) {
            string model = GetModel ();
            // On a model containing iPad, iPhone or iPod, the screen is set to LandscapeRight and
            // that name, not the requested one, is sent. The single | evaluates all three Contains
            // calls.
            if (model.Contains ("iPad") | model.Contains ("iPhone") | model.Contains ("iPod")) {
                Debug.LogWarning ("MONO ---------setOrientation ipad");
                Screen.orientation = ScreenOrientation.LandscapeRight;
            } else {
                Screen.orientation = ScreenOrientation.LandscapeLeft;
                // Sends the requested name only if Unity already reports landscape with width as
                // the longer side, for example 1920 by 1080. Otherwise it falls through and sends
                // whatever Screen.orientation now reports.
                if (Screen.orientation == ScreenOrientation.LandscapeLeft && Screen.width == Mathf.Max (Screen.width, Screen.height)) {
                    Request (MakeRequest (eSOLVETRACommand.SetOrientation.ToString (), orientation.ToString ()));
                    return true;
                }
            }
            Debug.LogWarning ("MONO : Request SetOrientation : " + Screen.orientation.ToString ());
            Request (MakeRequest (eSOLVETRACommand.SetOrientation.ToString (), Screen.orientation.ToString ()));

            return true;
        } else {
            Screen.orientation = ScreenOrientation.Portrait;
            // Sends and returns true only once width is the shorter side, for example 1080 by
            // 1920; otherwise no request is made.
            if (Screen.orientation == ScreenOrientation.Portrait && Screen.width == Mathf.Min (Screen.width, Screen.height)) {
                Request (MakeRequest (eSOLVETRACommand.SetOrientation.ToString (), orientation.ToString ()));
                return true;
            }
        }
        return false;
    }
    #endregion
    #region getOrientation
    public string GetOrientation () {
        return RequestString (MakeRequest (eSOLVETRACommand.GetOrientation.ToString ()));
    }
    #endregion
    #region GetPushState
    public bool GetPushState () {
        return RequestBool (MakeRequest (eSOLVETRACommand.GetPushState.ToString ()));
    }

    public void SetPushState (bool state) {
        // The bool travels as the text "true" or "false", and the bool returned by RequestBool is
        // discarded.
        string stateString = "true";
        if (state == false)
            stateString = "false";

        RequestBool (MakeRequest (eSOLVETRACommand.SetPushState.ToString (), stateString));
    }
    #endregion

    #region Native side rendering plugin
    public void NativeTest () {
        Request (MakeRequest (eSOLVETRACommand.NativeTest.ToString ()));
    }
    #endregion

    #region appIdentidier

    public void AppIdentifier (string appIdentifer) {
        Request (MakeRequest (eSOLVETRACommand.AppIdentifier.ToString (), appIdentifer));
    }
    #endregion
    #region Device Manufacturer
    public string GetDeviceManufacturer () {
        // Passes the bare command name to RequestString without MakeRequest, as do the remaining
        // commands in this class that take no arguments.
        return RequestString (eSOLVETRACommand.GetDeviceManufacturer.ToString ());
    }
    #endregion
    #region Local Notification

    /// <summary>
    /// All three arguments go out as strings; 60 seconds with type Ticket sends "60" and "1" along
    /// with the body.
    /// </summary>
    public void ScheduleLocalNotification (double afterSomeSeconds, string alertBody, SOLVETRA_System.ENotificationType type) {
        Request (MakeRequest (eSOLVETRACommand.ScheduleLocalNotification.ToString (), 
            afterSomeSeconds.ToString(), alertBody, ((int)type).ToString()));
    }

    public void CancelAllLocalNotifications () {
        Request (eSOLVETRACommand.CancelAllLocalNotifications.ToString ());
    }

    #endregion

    public string GetGameVersion () {
        return RequestString (eSOLVETRACommand.GetGameVersion.ToString ());
    }

    public string GetApplicationIdentifier () {
        return RequestString (eSOLVETRACommand.GetApplicationIdentifier.ToString ());
    }

    public string GetLanguage () {
        return RequestString (eSOLVETRACommand.GetLanguage.ToString ());
    }

    public void OnCustomCenter () {
        Request (eSOLVETRACommand.CustomCenter.ToString ());
    }
	
	public void MarketLogin()
    {
        // This command name is a literal and is not in eSOLVETRACommand.
        Request ("MarketLogin");
    }

    /// <summary>
    /// Command names here are literals outside eSOLVETRACommand, and the arguments are sent in
    /// parameter order.
    /// </summary>
    public void SetAccessTokenInfo(string access_token, string expires_in, string refresh_token, string scope)
    {
        Request(MakeRequest("SetAccessTokenInfo", access_token, expires_in, refresh_token, scope));
    }

    public void SetUserInfo(string id, string name, string avatar, string sex, string area)
    {
        Request(MakeRequest("SetUserInfo", id, name, avatar, sex, area));
    }
}
