/*
 * Sends app announcement commands to the native side: init asks it to set up and Show asks it to
 * display, each as a request built from a command name.
 */
using UnityEngine;

/// <summary>
/// Lazily created singleton that sends announcement commands under the "eSOLVETRAAppAnnouncerCommand"
/// key.
/// </summary>
public class SOLVETRA_AppAnnouncer_Helper : SOLVETRA_NativeBase {
    public SOLVETRA_AppAnnouncer_Helper () {
    }
    private static SOLVETRA_AppAnnouncer_Helper _Instance = null;

    /// <summary>
    /// Created on first access; no instance exists before that.
    /// </summary>
    public static SOLVETRA_AppAnnouncer_Helper Instance {
        get {
            if (_Instance == null) {

                _Instance = new SOLVETRA_AppAnnouncer_Helper ();
 
            }
            return _Instance;
        }
    }

    #region NativeBase Members

    protected override string GetCommandKey () {
        return "eSOLVETRAAppAnnouncerCommand";
    }

    protected override string GetResultKey () {
        return "eSOLVETRAAppAnnouncerResult";
    }

    /// <summary>
    /// Always reports valid, with no platform check here.
    /// </summary>
    protected override bool IsValid () {

        return true;
    }

    #endregion

    #region AppAnnounce request

    /// <summary>
    /// Commands travel as these member names through ToString, so renaming a member changes the
    /// string the native side receives.
    /// </summary>
    enum eSOLVETRAAppAnnouncerCommand {
        Init,
        Show,
    }

    #endregion

    public void init () {
        Debug.LogWarning ("MONO TEST LOG");
        Debug.Log ("MONO TEST LOG222");
        Request (MakeRequest (eSOLVETRAAppAnnouncerCommand.Init.ToString ()));
    }

    public void Show () {
        Debug.LogWarning ("MONO warning SHOW TEST LOG!!!!!");
        Debug.Log ("MONO log SHOW TEST LOG!!!!!");
        Request (MakeRequest (eSOLVETRAAppAnnouncerCommand.Show.ToString ()));
    }
}
