using UnityEngine;

/// <summary>
/// Saves game data and Memorizer every 60 seconds of frame time, across scenes.
/// </summary>
public class AutoSave : MonoBehaviour {
	private float timer = 0;
	private float time = 60;
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(this.gameObject);
	}

	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if( timer >= time ) {
			Debug.Log("AutoSave");
			// The timer resets to 0, so any time over 60 seconds is not carried into the next
			// interval.
			timer = 0;
			DataManager.Instance.SaveSaveData();
			Memorizer.Save();
		}
	}
}
