/*
 * Keeps the play button view hidden until content has loaded, then shows it and blocks touch input
 * through a global filter. A click posts PlayLevelTapped, destroys the loading scene object and
 * restores touch input.
 */
using UnityEngine;

public class LoadingLevelPlayButton : MonoBehaviour {
	
	public GameObject loadingLevelScene;
	public GameObject view;
	
	void Start () {
		view.SetActive(false);
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "ContentLoaded");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "ContentLoaded");
	}
	
	void ContentLoaded(NotificationCenter.Notification n) {
		
		DisableFingerGestures();
		
		view.SetActive(true);
	}
	
	void OnClick() {
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "PlayLevelTapped");
		Destroy(loadingLevelScene);
		EnableFingerGestures();
	}
	

	private void DisableFingerGestures() {
		FingerGestures.GlobalTouchFilter = DenyTouch;
	}

	private void EnableFingerGestures() {
		FingerGestures.GlobalTouchFilter = null;
	}

	/// <summary>
	/// Rejects every touch while this is the global filter.
	/// </summary>
	private bool DenyTouch(int fingerIndex, Vector2 position) {
        return false;
	}

}
