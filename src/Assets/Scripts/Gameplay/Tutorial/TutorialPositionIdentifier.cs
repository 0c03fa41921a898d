/*
 * Registers this transform as the anchor for `position` when the object starts.
 */
using UnityEngine;

public class TutorialPositionIdentifier : MonoBehaviour {
	
	public TutorialPositions.TUTORIAL_POSITION position;
	
	private void Start() {
		TutorialPositions.SetTutorialPosition(position, this.transform);
	}
}
