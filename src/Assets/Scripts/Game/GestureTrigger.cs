using UnityEngine;

public class GestureTrigger : MonoBehaviour {
// Public member data
public FingerGestures.SwipeDirection[] gestures;
 
// Member data
private int						index;
 
void OnEnable(){ // Subscribe to events
	FingerGestures.OnSwipe += HandleFingerGesturesOnSwipe;
	FingerGestures.OnTap += HandleFingerGesturesOnTap;  
}	
 
void OnDisable(){ // Unsubscribe from Events
	FingerGestures.OnSwipe -= HandleFingerGesturesOnSwipe;  
	FingerGestures.OnTap -= HandleFingerGesturesOnTap;
}
 
void Start(){
	index = 0;
}

private void HandleFingerGesturesOnSwipe(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity){
	if (direction == gestures[index]) { //if direction is correct
		index++;
		Debug.Log("Gesture Match! Index == " + index);
	} else { //if gesture is incorrect, it may still begin the sequence
		// A wrong swipe that equals the first gesture counts as step one of a new attempt, so the
		// index becomes 1 instead of 0.
		index = direction == gestures[0] ? 1 : 0;
	}
 
	if (index == gestures.Length) {
		index = 0;
		SendMessage("GesturePerformed", SendMessageOptions.DontRequireReceiver);
	}
}
 
private void HandleFingerGesturesOnTap(Vector2 fingerPos) {
	index = 0;
}
}
