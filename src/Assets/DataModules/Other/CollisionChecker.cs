/*
 * Forwards every trigger contact with this object's collider, on entry and on each frame it stays,
 * to the hunter's enter handler.
 */
using UnityEngine;

public class CollisionChecker : MonoBehaviour {

	public HuntWalkerMicroAction hunter;

	void OnTriggerEnter(Collider other) {
		hunter.OnTriggerEnter(other.gameObject);
	}

	void OnTriggerStay(Collider other) {
		hunter.OnTriggerEnter(other.gameObject);
	}
}
