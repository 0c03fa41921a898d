/*
 * Disables level requests except the source spawned at `disableException`.
 */
using UnityEngine;

[RequireComponent(typeof(DisableRequestsTutorial))]
public class DisableRequestsResourceTutorial : MonoBehaviour {
	
	public ResourceSpawnPoint disableException;
	
	public void OnShow() {
		// Without a spawned resource there is no source to exempt, so the step logs and leaves
		// requests enabled.
		if (!disableException.IsSpawned) {
			Debug.LogError("Spawn point does not have resource yet!");
			return;
		}
		
		DisableRequestsTutorial disable = GetComponent<DisableRequestsTutorial>();
		disable.disableException = disableException.SpawnedSource;
		disable.DisableControl();
	}
}
