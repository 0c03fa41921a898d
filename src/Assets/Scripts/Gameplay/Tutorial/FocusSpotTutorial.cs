/*
 * Shows the focus spot on `target` with `offset` and `scale`, and hides it on hide.
 */
using UnityEngine;

public class FocusSpotTutorial : MonoBehaviour {
	
	public Transform target;
	
	public Vector2 offset = Vector2.zero;
	
	public Vector3 scale = Vector3.one;
	
	public void OnShow() {
		ShowFocusTutorial();
	}
	
	public void OnHide() {
		Services.GUI.HideFocusSpot();
	}
	
	public void ShowFocusTutorial() {
		// With no target the show does nothing, but hide still calls `HideFocusSpot`.
		if (target != null) {
			Services.GUI.ShowFocusSpot(target, offset, scale);
		}
	}
}
