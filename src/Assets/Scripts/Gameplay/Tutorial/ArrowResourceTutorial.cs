/*
 * On show, points the required ArrowTutorial at the source spawned at spawnPoint and shows its
 * arrow; an unspawned point only logs an error.
 */
using UnityEngine;

[RequireComponent(typeof(ArrowTutorial))]
public class ArrowResourceTutorial : MonoBehaviour 
{
	public ResourceSpawnPoint spawnPoint;
	
	public void OnShow()
	{
		if (!spawnPoint.IsSpawned)
		{
			Debug.LogError("Spawn point does not have resource yet!");
			return;
		}

		ArrowTutorial arrowTutorial = GetComponent<ArrowTutorial>();
		arrowTutorial.target = spawnPoint.SpawnedSource.transform;
		arrowTutorial.ShowArrow();
	}
}
