using UnityEngine;
using SylaRiaFramework;

/// <summary>
/// Loads the object's sprite from Resources, or a downloaded image when isDynamicSprite is set.
/// </summary>
public class SpriteSetting : MonoBehaviour {
	public bool isDynamicSprite;
	public string path;

	void Start () {
		if (!string.IsNullOrEmpty (path)) {
			SetSprite (path);
		}
	}

	public void SetSprite (string path) {
		SetSprite (path, isDynamicSprite, false);
	}

	public void SetSprite (string path, bool isDynamicSprite, bool isNative) {
		this.path = path;
		this.isDynamicSprite = isDynamicSprite;
		if (isDynamicSprite) {
			GetComponent<SpriteRenderer> ().sprite = Util.GetSprite (path, new Vector2 (0.5f, 0.5f));
		} else {
			GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (path.Replace (".png", ""));
		}
	}
}
