/*
 * Turns string messages into typed values and raises static delegates and events: application show
 * and terminate states, memory warnings, network updates, remote notifications, orientation
 * changes, device keys and market logon data. Values are read with ParseTo using a field index and
 * a fallback value. Push token registration results are only logged. An alert result is handed to
 * SOLVETRA_System_Helper, which owns the pending alert.
 */
using UnityEngine;

#region ApplicationShow, ApplicationTerminate
public class SOLVETRA_System : SOLVETRA_NativeCallbackBase {
    public delegate void ApplicationShowDelegate(EApplicationShowType showType);
    /// <summary>
    /// A delegate field, not an event, so assigning replaces any earlier listener; the other
    /// notifications below are events that allow several subscribers.
    /// </summary>
    public static ApplicationShowDelegate OnApplicationShowEvent = null;

    /// <summary>
    /// Values are cast from the incoming integer by position, so if field 0 parses to 2, showType
    /// is applicationWillResignActive. An integer outside 0 to 3 still casts, giving an unnamed
    /// value.
    /// </summary>
    public enum EApplicationShowType {
        applicationWillEnterForeground, //맨 처음 시작 시를 제외한 시작 시(Unity - OnApplicationPause : False)
        applicationDidBecomeActive, //앱이 시작될 때(Start) 끝나서 사용자가 확인 및 탭해서 진행하는 시점(Unity - OnApplicationFocus : True)
        applicationWillResignActive, //앱이 비활성화 직전 시점(Unity - OnApplicationFocus : False)
        applicationDidEnterBackground, // 앱이 백드라운드 배경화면 시점 (Unity - OnApplicationPause : True)
    }

    public delegate void ApplicationTerminateDelegate(int status);
    public static event ApplicationTerminateDelegate OnApplicationTerminateEvent;

    public delegate void DidReceiveMemoryWarningEvent(int warningLevel);
    public static event DidReceiveMemoryWarningEvent OnDidReceiveMemoryWarningEvent;

    public delegate void NetworkUpdateDelegate();
    public static event NetworkUpdateDelegate OnNetworkUpdateEvent;

    public delegate void DidReceiveRemoteNotification(string message, string notificationKey, string notificationValue);
    public static event DidReceiveRemoteNotification OnDidReceiveRemoteNotificationEvent;

    public delegate void DidDeviceOrientationChanged(string orientation);
    public static event DidDeviceOrientationChanged OnDidDeviceOrientationChanged;

    private void TriggerApplicationShowEvent (string msg) {
        EApplicationShowType showType = (EApplicationShowType)ParseTo<int>(0, msg, 0);
        LogWrite ("TriggerApplicationShowEvent:{0}", showType);
        if (OnApplicationShowEvent != null) {
            OnApplicationShowEvent (showType);
        }
    }

    private void TriggerApplicationTerminate (string msg) {
        int status = ParseTo<int>(0,msg,0);
        LogWrite ("TriggerApplicationTerminate:{0}", status);
        if (OnApplicationTerminateEvent != null) {
            OnApplicationTerminateEvent (status);
        }
    }

    private void TriggerDidReceiveMemoryWarningEvent (string msg) {
        int warningLevel = ParseTo<int>(0,msg,0);
        // The enum is used for logging only, and handlers get the raw integer. For example, 2 logs
        // as OSMemoryNotificationLevelUrgent/2, while 7 logs as 7/7.
        EOSMemoryWarningLevel level = (EOSMemoryWarningLevel)warningLevel;
        LogWrite ("TriggerDidReceiveMemoryWarningEvent : {0}/{1}", level.ToString (), warningLevel);
        if (OnDidReceiveMemoryWarningEvent != null) {
            OnDidReceiveMemoryWarningEvent (warningLevel);
        }
    }

    /// <summary>
    /// The message content is ignored; only the signal is passed on.
    /// </summary>
    private void TriggerNetworkUpdate (string msg) {
        if (OnNetworkUpdateEvent != null) {
            OnNetworkUpdateEvent ();
        }
    }

    /// <summary>
    /// Only logs the token; no event carries it onward.
    /// </summary>
    private void TriggerDidRegisterForRemoteNotificationsWithDeviceToken (string msg) {
        string deviceToken = ParseTo<string>(0,msg, string.Empty);
        LogWrite ("TriggerDidRegisterForRemoteNotificationsWithDeviceToken:{0}", deviceToken);
    }

    private void TriggerDidFailToRegisterForRemoteNotificationsWithError (string msg) {
        string errorMsg = ParseTo<string>(0,msg, string.Empty);
        LogWrite ("TriggerDidFailToRegisterForRemoteNotificationsWithError:{0}", errorMsg);
    }
  
    /// <summary>
    /// Message, key and value come from fields 0, 1 and 2, each defaulting to an empty string;
    /// subscribers are called before the log line is written.
    /// </summary>
    private void TriggerDidReceiveRemoteNotification (string msg) {
        string message = ParseTo<string>(0,msg, string.Empty);
        string key = ParseTo<string>(1,msg, string.Empty);
        string value = ParseTo<string>(2,msg, string.Empty);
        
        if (OnDidReceiveRemoteNotificationEvent != null) {
            OnDidReceiveRemoteNotificationEvent (message, key, value);
        }
        LogWrite ("TriggerDidReceiveRemoteNotification:msg:{0} key:{1} value:{2}", message, key, value); 
    }

    /// <summary>
    /// The helper clears the pending alert, then calls its handler.
    /// </summary>
    private void TriggerAlertResultEvent (string msg) {
        int buttonIndex = ParseTo<int>(0,msg, 0);
        SOLVETRA_System_Helper.Instance.OnAlertResultNotify (buttonIndex);
    }

    private void TriggerDeviceOrientationChanged (string orientation) {

        // A null orientation is dropped before listeners or the log see it.
        if (orientation == null)
            return;

        if (OnDidDeviceOrientationChanged != null) {
            OnDidDeviceOrientationChanged (orientation);
        }
     
        Debug.Log ("TriggerDeviceOrientationChanged : " + orientation);
    }

    public enum ENotificationType {
        NotificationLimitTime,
        NotificationEndTime,
        /// <summary>
        /// Ticket shares the value 1 with NotificationEndTime, and ScheduleLocalNotification sends
        /// only the integer, so the two cannot be told apart downstream.
        /// </summary>
        Ticket = NotificationEndTime,
    }

    public enum EOSMemoryWarningLevel {
        OSMemoryNotificationLevelAny = -1,
        OSMemoryNotificationLevelNormal = 0,
        OSMemoryNotificationLevelWarning = 1,
        OSMemoryNotificationLevelUrgent = 2,
        OSMemoryNotificationLevelCritical = 3,
    }
    #endregion

    
    #region Device Key

    public delegate void PressedDeviceKey (string key);

    /// <summary>
    /// Plain static delegate field: one handler at a time, replaced by assignment.
    /// </summary>
    public static PressedDeviceKey OnPressedDeviceKey;

    private void TriggerDeviceKeyPressed (string key) {
        Debug.Log ("**** TriggerDeviceKeyPressed key value : " + key);
        if (OnPressedDeviceKey != null) {
            OnPressedDeviceKey (key);
        }
    }
    #endregion

    public delegate void BooleanResult (bool _result);

    public static BooleanResult BooleanResultHandler;
    private void TriggerBooleanResultHandler (string key) {
        
    }

    public delegate void MarketLogon (string _data);
    public static MarketLogon delegateMarketLogon;
    /// <summary>
    /// Passes the data through unparsed.
    /// </summary>
    private void TriggerMarketLogonHandler (string _data) {
        if (delegateMarketLogon != null)
            delegateMarketLogon (_data);
    }
}
