using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the game's sound effects from the object named "SoundEffects". The "Sound" pref is 1 when
/// the player has turned sound off (0 is on).
/// Clips used: 0 toggle/home, 1 button, 2 coin, 6 dustbin, 7 shake, 8 oven/fries, 9 served,
/// 10 level failed.
/// </summary>
public class SoundEffects : MonoBehaviour {

	public AudioClip[] audioClips;

	public void audioClipSound(int clip, float delay){
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			return;
		}
		StartCoroutine (PlayClip (audioClips [clip], delay));
	}

	IEnumerator PlayClip(AudioClip audioClip, float delay){
		yield return new WaitForSeconds (delay);
		GetComponent<AudioSource> ().clip = audioClip;
		GetComponent<AudioSource> ().Play ();
	}
}
