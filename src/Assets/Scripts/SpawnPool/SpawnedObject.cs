/*
 * Finds every SpawnedObject in the scene, moves it under the group of the pool named by poolName,
 * and despawns it if that pool still counts it as spawned.
 */
using UnityEngine;
   
public class SpawnedObject : MonoBehaviour {
   public string poolName = string.Empty;
   
   public static void DespawnAll() {
   		SpawnedObject[] spawnedObjects = (SpawnedObject[]) FindObjectsOfType(typeof(SpawnedObject));
		foreach (SpawnedObject spawned in spawnedObjects) {
			Transform t = spawned.transform;
			var pool = PoolManager.Pools[spawned.poolName];
			t.parent = pool.group;
			if (pool.IsSpawned(t)) { pool.Despawn(t); }
		}
   }
}
