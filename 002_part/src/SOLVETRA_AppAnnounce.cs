/*
 * Receives the answer to an app announcement as a string and acts on it: "true" runs
 * OnAppAnnounceResponseHandler, two clause names open policy pages in the browser, and anything
 * else is logged as an error.
 */
using UnityEngine;
using System;

public class SOLVETRA_AppAnnounce : SOLVETRA_NativeCallbackBase {

    
    public delegate void AppAnnounceDelegate ();

    /// <summary>
    /// A plain static delegate field, so assigning replaces any earlier handler; with none set, a
    /// "true" answer is only logged.
    /// </summary>
    public static AppAnnounceDelegate OnAppAnnounceResponseHandler = null;

    void AndroidTriggerAppAnnounceResponse (string msg) {
        Debug.LogWarning ("IN MONO TriggerAppAnnounceResponse :   " + msg);
        if (msg.Equals ("true")) {
            if(OnAppAnnounceResponseHandler != null) {
                OnAppAnnounceResponseHandler();
            }else { 
                Debug.Log ("OnAppAnnounceResponseHandler == NULL");
            }
        } else if (msg.Equals ("WeblinkClause_A")) {
            Application.OpenURL ("http://game.example/policies/?lang=kr");
        } else if (msg.Equals ("WeblinkClause_B")) {
            Application.OpenURL ("http://game.example/policies/?lang=kr&type=privacy");
        } else {
            Debug.LogWarning ("Error AppAnnounceResponse: " + msg);
        }
    }

    /// <summary>
    /// Static twin of the instance method above with the same matching, so either entry point gives
    /// the same outcome for the same message.
    /// </summary>
    static void TriggerAppAnnounceResponse (string msg) {
        Debug.LogWarning ("IN MONO TriggerAppAnnounceResponse :   " + msg);
        if (msg.Equals ("true")) {
            if(OnAppAnnounceResponseHandler != null) {
                OnAppAnnounceResponseHandler();
            }else { 
                Debug.Log ("OnAppAnnounceResponseHandler == NULL");
            }
        } else if (msg.Equals ("WeblinkClause_A")) {
            Application.OpenURL ("http://game.example/policies/?lang=kr");
        } else if (msg.Equals ("WeblinkClause_B")) {
            Application.OpenURL ("http://game.example/policies/?lang=kr&type=privacy");
        } else {
            Debug.LogWarning ("Error AppAnnounceResponse: " + msg);
        }
    }
}
