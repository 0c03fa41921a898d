using UnityEngine;

// Moves the camera between the salon's views (the troll on the left, the gremlin on the right, both
// in the neutral one) on the player's swipes, posting "On<View>ViewExit" and "On<View>ViewEnter".
public class SalonCameraController : MonoBehaviour {

	public Transform leftView;
	public Transform neutralView;
	public Transform rightView;
	public float speed = 10f;

	private bool controlEnabled = true;
	private Transform view;

	public void DisableControl() {
		controlEnabled = false;
	}

	public void EnableControl() {
		controlEnabled = true;
	}

	void Start() {
		view = neutralView;
		transform.position = view.position;
	}

	void OnEnable() {
		FingerGestures.OnSwipe += HandleFingerGesturesOnSwipe;
	}

	void OnDisable() {
		FingerGestures.OnSwipe -= HandleFingerGesturesOnSwipe;
	}

	// a swipe drags the salon along: to the left it brings in the view on the right, and back
	void HandleFingerGesturesOnSwipe(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity) {
		if (!controlEnabled) {
			return;
		}
		if (direction == FingerGestures.SwipeDirection.Left) {
			MoveTo(view == leftView ? neutralView : rightView);
		} else if (direction == FingerGestures.SwipeDirection.Right) {
			MoveTo(view == rightView ? neutralView : leftView);
		}
	}

	void MoveTo(Transform next) {
		if (next == view) {
			return;
		}
		Post("Exit");
		view = next;
		PositionTweener tween = PositionTweener.Begin(gameObject, transform.position, next.position, speed, Services.GuiTime);
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "ViewReached";
	}

	void ViewReached() {
		Post("Enter");
	}

	void Post(string what) {
		string name = view == leftView ? "Left" : view == rightView ? "Right" : "Neutral";
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "On" + name + "View" + what);
	}
}
