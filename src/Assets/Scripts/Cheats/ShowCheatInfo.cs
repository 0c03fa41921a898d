/*
 * Posts "CheatToggled" when its key phrase is typed, which `CheatInfo` uses to flip its label.
 */
using UnityEngine;

public class ShowCheatInfo : MonoBehaviour {

	private void KeyPhraseTyped() {
		NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "CheatToggled");
	}
}
