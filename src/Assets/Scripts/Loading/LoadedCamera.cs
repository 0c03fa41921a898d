/*
 * Sets the camera's enabled state at start from enableOnStart, then switches it to
 * enabledOnPlayLevelTapped when PlayLevelTapped is posted while this component is enabled.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class LoadedCamera : MonoBehaviour {
	
	private Camera mCamera;
	
	public bool enableOnStart;
	public bool enabledOnPlayLevelTapped = true;

	void Awake() {
		mCamera = GetComponent<Camera>();
	}
	
	void Start () {
		mCamera.enabled = enableOnStart;
	}
	
	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayLevelTapped");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayLevelTapped");
	}
	
	void PlayLevelTapped(NotificationCenter.Notification n) {
		mCamera.enabled = enabledOnPlayLevelTapped;
	}
}
