using UnityEngine;

/// <summary>
/// Places the object in pixels from the screen's top-left.
/// </summary>
public class CommonSetting : MonoBehaviour {
	public float x;
	public float y;
	public float z;

	void Update () {
		transform.position = new Vector3 (Global.BaseTopLeftX + x / Global.PixelToUnits, Global.BaseTopLeftY - y / Global.PixelToUnits, z);
	}
}
