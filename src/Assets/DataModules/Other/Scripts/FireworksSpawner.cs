/*
 * Spawns one fireworks effect from the Particles pool when AllGoalsDone is posted. It returns the
 * effect to the pool when LevelExitting is posted, and listens only while enabled.
 */
using UnityEngine;

public class FireworksSpawner : MonoBehaviour {

	public Transform fireworksPrefab;
	private Transform fireworksObj;

	private void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "AllGoalsDone");
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "LevelExitting");
	}

	private void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "AllGoalsDone");
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "LevelExitting");
	}

	private void AllGoalsDone(NotificationCenter.Notification n) {
		fireworksObj = PoolManager.Pools["Particles"].Spawn(fireworksPrefab, transform.position, transform.rotation);
	}

	private void LevelExitting(NotificationCenter.Notification n) {
		// Skips the despawn when no fireworks were spawned. Clearing the field stops a second exit
		// notice from despawning the same object again.
		if (fireworksObj != null) {
			PoolManager.Pools["Particles"].Despawn(fireworksObj);
			fireworksObj = null;
		}
	}
}
