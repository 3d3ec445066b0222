/*
 * On Start, plays the assigned clip through PB_Audio once per second, without end. StopLoopSound
 * ends the loop by stopping every coroutine on this behaviour.
 */
using UnityEngine;
using System.Collections;

public class CameraTestScene1 : MonoBehaviour {

    public AudioClip clip;

    void PlayLoopSound(AudioClip sound, float delay) {
        StartCoroutine(LoopSound(sound, delay));
    }
    void StopLoopSound() {
        StopAllCoroutines();
    }

    public IEnumerator LoopSound(AudioClip sound, float delay) {
        while (true) {
            PB_Audio.PlayOneShotSound(sound);
            yield return new WaitForSeconds(delay);
        }
    }

	void Start () {
        PlayLoopSound(clip, 1.0f);
	}
	
}
