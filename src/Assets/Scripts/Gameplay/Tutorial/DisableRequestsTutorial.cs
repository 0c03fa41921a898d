/*
 * Switches level requests off, except `disableException`, while shown. On hide it clears the flag
 * and the exception.
 */
using UnityEngine;

public class DisableRequestsTutorial : MonoBehaviour {
	
	public LevelControlRequestSource disableException;
	
	public void OnShow() {
		DisableControl();
	}
	
	public void OnHide() {
		ObjectManager.LevelControl.RequestsDisabled = false;
		// The exception is cleared too, so a later step does not inherit it.
		ObjectManager.LevelControl.RequestsDisabledException = null;
	}
	
	public void DisableControl() {
		ObjectManager.LevelControl.RequestsDisabled = true;
		ObjectManager.LevelControl.RequestsDisabledException = disableException;
	}
}
