/*
 * Disables the salon exit while shown and re-enables it on hide.
 */
using UnityEngine;

public class SalonExitDisableTutorial : MonoBehaviour {
	
	public SalonGUIManager guiManager;
	
	public void OnShow() {
		guiManager.ExitEnabled = false;
	}
	
	public void OnHide() {
		guiManager.ExitEnabled = true;
	}
}
