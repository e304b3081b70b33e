/*
 * Holds only isFirstBuy, which DataManager saves and restores.
 */
using UnityEngine;

public class WeaponButton : MonoBehaviour {
	// 最初の武器を買うと立つ（購入シーンで）
	public static bool isFirstBuy;
}
