/*
 * Fills a list with the integers 0 to 9998 on Start. Three GUI buttons each log every element
 * using a different loop form, then log the elapsed time in DateTime ticks (100-nanosecond units).
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraTestScene : MonoBehaviour {
    List<int> lst;

    void Start() {
        lst = new List<int>();
        for (int i = 0; i < 9999; i++)
            lst.Add(i);
    }

    void OnGUI() {

        if (GUILayout.Button("type a")) {

            long lStart = System.DateTime.Now.Ticks;

            // The count is read once into lstCnt, whereas "type b" reads lst.Count on every
            // iteration.
            for (int i = 0, lstCnt = lst.Count; i < lstCnt; i++) {
                Debug.Log(" lst - " + lst[i]);
            }

            lStart = System.DateTime.Now.Ticks - lStart;

            Debug.Log(" Time - " + lStart);
        }

        if (GUILayout.Button("type b")) {

            long lStart = System.DateTime.Now.Ticks;

            for (int i = 0; i < lst.Count; i++) {
                Debug.Log(" lst - " + lst[i]);
            }

            lStart = System.DateTime.Now.Ticks - lStart;

            Debug.Log(" Time - " + lStart);
        }

        if (GUILayout.Button("type c")) {

            long lStart = System.DateTime.Now.Ticks;

            // The foreach form goes through the List enumerator rather than an index.
            foreach (int l in lst) {
                Debug.Log(" lst - " + l);
            }

            lStart = System.DateTime.Now.Ticks - lStart;

            Debug.Log(" Time - " + lStart);
        }

    }

}
