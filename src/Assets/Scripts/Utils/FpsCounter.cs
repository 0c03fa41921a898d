/*
 * Counts frames and, once `timeInterval` real seconds have passed, raises `FpsRefreshed` with the
 * average rate and starts a new window.
 */
using UnityEngine;

public class FpsCounter : MonoBehaviour {

	public event System.Action<float> FpsRefreshed;

	public float timeInterval = 1.0f;

	private int frames;
	private float lastTick;

	private void Start() {
		frames = 0;
		lastTick = Time.realtimeSinceStartup;
	}

	private void Update() {
		frames++;

		// Real time ignores time scale, so pausing or slowing the game does not distort the rate.
		float currentTime = Time.realtimeSinceStartup;
		if (currentTime >= lastTick + timeInterval) {
			// Dividing by the actual elapsed time, not `timeInterval`, covers frames that
			// overshoot the window. For example, 45 frames over 1.5 s gives 30.
			float fps = frames / (currentTime - lastTick);
			lastTick = currentTime;
			frames = 0;
			
			// fire event
			if (FpsRefreshed != null) {
				FpsRefreshed(fps);
			}
		}
	}
}
