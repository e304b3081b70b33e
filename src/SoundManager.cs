/*
 * Adds one AudioSource in Awake. PlayBGM loops Sound/BGMn on it, and PlaySE plays Sound/SEn once
 * over it.
 */
using UnityEngine;

public class SoundManager : SMonoBehaviour<SoundManager> {
	AudioSource source;

	void Awake () {
		DontDestroyOnLoad (gameObject);
		source = gameObject.AddComponent<AudioSource> ();
	}

	public void PlaySE (int n) {
		source.PlayOneShot (Resources.Load<AudioClip> ("Sound/SE" + n));
	}

	public void PlayBGM (int n) {
		source.clip = Resources.Load<AudioClip> ("Sound/BGM" + n);
		source.loop = true;
		source.Play ();
	}
}
