/*
 * Despawns every SpawnPool found under this object, first moving each pooled child transform back
 * under its pool's group.
 */
using UnityEngine;

public class PoolDespawner : MonoBehaviour {
	public void DespawnAllPools() {
		SpawnPool[] pools = GetComponentsInChildren<SpawnPool>();
		foreach (SpawnPool pool in pools) {
			foreach(Transform child in pool) {
				if (child != null) {
					child.parent = pool.group;
				} else {
					Debug.LogError("Spawned object is NULL! Seems like spawn/despawn problem somewhere!");
				}
			}
			
			pool.DespawnAll();
		}
	}
}
