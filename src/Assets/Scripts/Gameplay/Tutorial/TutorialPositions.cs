/*
 * Static registry of tutorial anchor transforms, one slot per `TUTORIAL_POSITION`, indexed by the
 * enum value.
 */
using UnityEngine;

public class TutorialPositions {
	
	public enum TUTORIAL_POSITION	{ DEFAULT, BOTTOM_RIGHT, CENTER, BOTTOM_LEFT };
	
	public static Transform[] positions = new Transform[4];
	
	public static Transform GetTutorialPosition(TUTORIAL_POSITION pos) {
		Transform tr = positions[(int)pos];
		if (tr == null) {
			// An unset slot falls back to DEFAULT, which can also be null if nothing has
			// registered.
			Debug.LogWarning("Given TUTORIAL_POSITION: " + pos.ToString() + " is NOT set. DEFAULT position is used.");
			tr = positions[(int)TUTORIAL_POSITION.DEFAULT];
		}
		return tr;
	}
	
	public static void SetTutorialPosition(TUTORIAL_POSITION pos, Transform tr) {
		positions[(int)pos] = tr;
		// Every registration also overwrites DEFAULT. For example, registering CENTER and then
		// BOTTOM_LEFT leaves DEFAULT as the BOTTOM_LEFT transform.
		positions[(int)TUTORIAL_POSITION.DEFAULT] = tr;
	}
}
