/*
 * An empty callback receiver whose behaviour comes wholly from SOLVETRA_NativeCallbackBase.
 */
using UnityEngine;

public class IgawAdpopcorn : SOLVETRA_NativeCallbackBase {

}
