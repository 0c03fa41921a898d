/*
 * The most recently awakened component becomes Instance. At Start it marks multi-camera usage
 * resolved and posts MultiCameraUsageResolved, so other code can check the flag or wait for that
 * notification.
 */
using UnityEngine;

public class MultiCameraSystem : MonoBehaviour {

	private static MultiCameraSystem instance;
	private bool resolved;

	public static MultiCameraSystem Instance {
		get { return instance; }
	}

	public bool IsMultiCameraUsageResolved {
		get { return resolved; }
	}

	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		instance = null;
	}

	void Start() {
		resolved = true;
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "MultiCameraUsageResolved");
	}
}
