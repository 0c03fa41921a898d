using UnityEngine;

/// <summary>
/// Singleton that owns the pools. Instance is set by the first Awake and cleared in OnDestroy.
/// </summary>
public class Immortals : MonoBehaviour {
	private PoolDespawner poolDespawner;
	
	private static Immortals instance = null;
	public static Immortals Instance {
		get {
			return instance;
		}
		private set {
			instance = value;
		}
	}
	
	private PoolDespawner PoolDespawner {
		get {
			// Found among the children on first use and cached. It stays null and is searched
			// again if no child has one.
			if (poolDespawner == null) {
				poolDespawner = GetComponentInChildren<PoolDespawner>();
			}
			return poolDespawner;
		}
	}
	
    /// <summary>
    /// We need a strong assurance that 'instance' is null when exiting the game
    /// </summary>
    private void Awake() {
        // A second instance only logs an error. It stays alive, and Instance keeps the first.
        if (Instance == null) {
			Instance = this;
		} else {
			Debug.LogError("Just one instance of Immortals may exist!");
		}
    }
    
    private void OnDestroy() {
        Instance = null;
    }
	
	// it is assumed that there might be some objects which can be spawned but don't have an attached Despawner script
	// e.g. (spell spawned by Despawner) are not caught by SpawnedObject.DespawnAll()
	public void CleanBeforeLevelLoad() {
		SpawnedObject.DespawnAll();		// careful with order: DespawnAll() uses PoolManager.Pools[], which accesses all Pools...
		this.PoolDespawner.DespawnAllPools();
	}
}
