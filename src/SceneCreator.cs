using UnityEngine;

/// <summary>
/// Makes a scene's objects from the prefab at its Resources path.
/// </summary>
public class SceneCreator : SMonoBehaviour<SceneCreator> {
	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	public void CreateDirectories (string name, int index) {
		GameObject obj = Instantiate (Resources.Load (name)) as GameObject;
		obj.name = name;
		obj.SetActive (true);
	}
}
