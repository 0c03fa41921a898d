/*
 * Shows an on-screen countdown when an error or exception is logged that matches none of the
 * `expectedErrors` substrings. Only the first such log starts the countdown, because
 * `errorCamCreated` is set then. A top-depth camera is created so the `GUIText` draws over the
 * scene. The text counts down once per second. For example, with `killAppDelay` 10 it shows 10
 * through 1, then 0, and logs a quitting message.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUIText))]
public class ApplicationKiller : MonoBehaviour {

	public string text = "Game became unstable. Restarting game in: ";

	public int killAppDelay = 10;

	private GUIText gText;

	private GUIText GText {
		get {
			if (gText == null) {
				gText = GetComponent<GUIText>();
			}
			return gText;
		}
	}

	private bool errorCamCreated;

	public string[] expectedErrors;

	void OnEnable() {
		// Unity keeps a single log callback, so `OnDisable` clears it by passing null.
		Application.RegisterLogCallback(HandleLog);
		GText.enabled = false;
	}
	
	void OnDisable() {
		Application.RegisterLogCallback(null);
	}
	
	void HandleLog (string logString, string stackTrace, LogType type) {
		if (type == LogType.Exception || type == LogType.Error) {
			ProcessLog(logString, stackTrace);
		}
	}

	private void ProcessLog(string logString, string stackTrace) {
		if (IsUnexpectedError(logString, stackTrace) && !errorCamCreated) {
			CreateErrorCam();
			StartCoroutine(KillApp(killAppDelay, logString));
		}
	}

	private bool IsUnexpectedError(string logString, string stackTrace) {
		// With an empty `expectedErrors`, the loop finds no match, so every error counts as
		// unexpected.
		foreach (string expected in expectedErrors) {
			if (logString.Contains(expected) || stackTrace.Contains(expected)) {
				return false;
			}
		}
		return true;
	}

	private void CreateErrorCam() {
		if (!errorCamCreated) {
			errorCamCreated = true;
			GameObject camObj = new GameObject("ErrorCam", typeof(Camera), typeof(GUILayer));
			camObj.transform.position = Vector3.zero;
			// A depth of 100 with depth-only clearing draws this camera last, over the scene
			// without erasing it.
			camObj.camera.depth = 100.0f;
			camObj.camera.clearFlags = CameraClearFlags.Depth;
		}
	}

	private IEnumerator KillApp(int delay, string error) {
		GText.enabled = true;
		while (delay > 0) {
			GText.text = text + delay + "\n\n" + error;
			yield return new WaitForSeconds(1f);
			delay--;
		}
		GText.text = text + delay + "\n\n" + error;
		Debug.Log("ApplicationKiller: Quitting the application");
	}
}
