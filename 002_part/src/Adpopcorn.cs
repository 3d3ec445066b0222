/*
 * A MonoBehaviour whose showADpopcorn only writes a fixed error-level log line.
 */
using UnityEngine;

public class Adpopcorn : MonoBehaviour {

	public void showADpopcorn()
	{
		Debug.LogError("JOHNDOE");
	}
}
