/*
 * Subscribes to `FpsCounter` with one-second readings and counts consecutive readings below
 * `lowFpsThreshold`. Once the count reaches `secondsBelowThresholdToReport`, it logs a warning and
 * posts "LowFPS".
 */
using UnityEngine;

[RequireComponent(typeof(FpsCounter))]
public class FpsController : MonoBehaviour {

	public float lowFpsThreshold = 15f;

	public int secondsBelowThresholdToReport = 10;

	private FpsCounter fpsCounter;

	private int secondsBelow;

	private void Start() {
		fpsCounter = GetComponent<FpsCounter>();
		fpsCounter.FpsRefreshed += FpsRefreshed;
		fpsCounter.timeInterval = 1.0f;
		secondsBelow = 0;
	}

	private void FpsRefreshed(float fps) {
		if (fps < lowFpsThreshold) {
			secondsBelow++;
		} else {
			secondsBelow = 0;
		}
		// The count is not reset after reporting. With threshold 15 and 10 readings, the tenth low
		// reading posts, and each further low reading posts again until fps recovers.
		if (secondsBelow >= secondsBelowThresholdToReport) {
			Debug.LogWarning("LowFPS");
			NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "LowFPS"));
		}
	}
}
