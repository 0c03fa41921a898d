/*
 * Disables salon camera control while shown and re-enables it on hide.
 */
using UnityEngine;

public class DisableSalonCameraControllerTutorial : MonoBehaviour {
	
	public SalonCameraController cameraController;
	
	public void OnShow() {
		cameraController.DisableControl();
	}
	
	public void OnHide() {
		cameraController.EnableControl();
	}
}
