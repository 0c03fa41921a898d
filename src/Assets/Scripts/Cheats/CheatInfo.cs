/*
 * Shows or hides the cheat label each time a "CheatToggled" notification arrives, starting hidden.
 */
using UnityEngine;

public class CheatInfo : MonoBehaviour {

	public UILabel label;

	private bool infoOn;

	private void OnEnable() {
		// Re-enabling resets the label to hidden, so the toggle always starts from off.
		ShowInfo(false);
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "CheatToggled");
	}

	private void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "CheatToggled");
	}

	private void CheatToggled(NotificationCenter.Notification n) {
		ShowInfo(!infoOn);
	}

	private void ShowInfo(bool show) {
		label.enabled = show;
		infoOn = show;
	}
}
