/*
 * Removes its own GameObject from the scene as soon as it starts.
 */
using UnityEngine;

public class PurchaseAdController : MonoBehaviour {
	void Start () {
		Destroy (gameObject);
	}
}
