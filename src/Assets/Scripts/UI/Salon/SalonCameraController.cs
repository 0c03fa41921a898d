using UnityEngine;

public class SalonCameraController : MonoBehaviour {

	private bool controlEnabled = true;

	public void DisableControl() {
		controlEnabled = false;
	}

	public void EnableControl() {
		controlEnabled = true;
	}
}
