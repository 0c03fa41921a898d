/*
 * Pauses the game while the tutorial step shows and unpauses on hide.
 */
using UnityEngine;

public class PauseTutorial : MonoBehaviour {
	
	public void OnShow() {
		Services.Pause.PauseGame();
	}
	
	public void OnHide() {
		Services.Pause.UnpauseGame();
	}
}
