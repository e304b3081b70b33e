/*
 * Keeps one half-transparent black sprite under itself, hidden until ShowFilter places it at the
 * camera's x and y and the given depth.
 */
using UnityEngine;

/// <summary>
/// The dimming filter behind popups.
/// </summary>
public class FilterManager : SMonoBehaviour<FilterManager> {
	GameObject filter;

	void Awake () {
		DontDestroyOnLoad (gameObject);
		filter = new GameObject ("Filter");
		filter.transform.parent = transform;
		filter.AddComponent<SpriteRenderer> ().color = new Color (0f, 0f, 0f, 0.5f);
		filter.SetActive (false);
	}

	public void ShowFilter (float z) {
		Vector3 cameraPos = Camera.main.transform.position;
		filter.transform.position = new Vector3 (cameraPos.x, cameraPos.y, z);
		filter.SetActive (true);
	}

	public void HideFilter () {
		filter.SetActive (false);
	}
}
