/*
 * Spawns explosion particles from the Particles pool at random points around this object, at
 * random intervals between intervalMin and intervalMax seconds. A one-shot timer fires each
 * explosion, and each explosion rearms the timer with a fresh random interval, so the loop keeps
 * going by itself.
 */
using UnityEngine;

public class FireworksExplosionLooper : MonoBehaviour {

	public ParticleSystem explosionPrefab;

	public float intervalMin = 3f;
	public float intervalMax = 5f;
	public Vector3 randomOffset = new Vector3(7f, 7f, 7f);

	private Timer timer;

	void Start () {
		// Create timer
		timer = new Timer();
		timer.Time = GetRandomTime();
		timer.AutoOff = true;
		timer.TimeIsUpEvent += MakeExplosion;
		timer.Active = false;
		timer.UpdatingMono = this;

		// About one start in three explodes at once instead of waiting out a first interval.
		if (Random.value < 0.33f) {
			// Start right away with an explosion if true
			MakeExplosion();
		} else {
			StartNextCountDown();
		}
	}
	
	void Update() {
		timer.Update(Time.deltaTime);
	}

	private float GetRandomTime() {
		return Random.Range(intervalMin, intervalMax);
	}

	private void StartNextCountDown() {
		timer.Time = GetRandomTime();
		timer.Active = true;
	}

	private void MakeExplosion() {
		// Position
		Vector3 position = transform.position;
		// Each axis is offset independently, within plus or minus its randomOffset component. By
		// default that is up to 7 units either way.
		position.x += Random.Range(-randomOffset.x, randomOffset.x);
		position.y += Random.Range(-randomOffset.y, randomOffset.y);
		position.z += Random.Range(-randomOffset.z, randomOffset.z);

		// Instantiate
		PoolManager.Pools["Particles"].Spawn(explosionPrefab, position, transform.rotation);

		// Call countdown again
		StartNextCountDown();
	}
}
