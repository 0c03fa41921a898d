/*
 * Base for cheats that run `ExecuteCheat` when their key is pressed, or on a two-finger swipe in
 * `swipeDirection`. Key polling in `Update` only runs while the component is enabled. `Start`
 * disables it, and `KeyPhraseTyped` toggles it. Swipe handling is separate: `GesturePerformed`
 * toggles the subscription.
 */
using UnityEngine;

public abstract class AbstractCheat : MonoBehaviour {

	public string key = "f1";

	public FingerGestures.SwipeDirection swipeDirection;

	private bool listeningToGesture;

	private void Start() {
		enabled = false;
		listeningToGesture = false;
	}

	void OnDisable() {
		// Disabling also drops any gesture subscription, so toggling the key phrase off ends swipe
		// cheats too.
		listeningToGesture = false;
		FingerGestures.OnTwoFingerSwipe -= HandleFingerGesturesOnTwoFingerSwipe;
	}

	protected abstract void ExecuteCheat();

	private void KeyPhraseTyped() {
		enabled = !enabled;
	}

	private void GesturePerformed() {
		listeningToGesture = !listeningToGesture;
		if (listeningToGesture) {
			FingerGestures.OnTwoFingerSwipe += HandleFingerGesturesOnTwoFingerSwipe;
		} else {
			FingerGestures.OnTwoFingerSwipe -= HandleFingerGesturesOnTwoFingerSwipe;
		}
	}

	private void HandleFingerGesturesOnTwoFingerSwipe (Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity) {
		if (direction == swipeDirection) {
			ExecuteCheat();
		}
	}

	void Update() {
		if (Input.GetKeyDown(key)) {
			ExecuteCheat();
		}
	}
}
