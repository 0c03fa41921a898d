/*
 * Finishes the tutorial step when a task starts on the LevelControlRequestSource of the resource
 * spawned at spawnPoint; if the point is not yet spawned when OnShow runs, an error is logged and
 * nothing is watched.
 */
using UnityEngine;

public class SpawnedResourceTaskStartedFinishCondition : AbstractTutorialFinishCondition 
{
	public ResourceSpawnPoint spawnPoint;
	
	private LevelControlRequestSource rSource;
	
	public void OnShow()
	{
		if (!spawnPoint.IsSpawned)
		{
			Debug.LogError("SpawnPoint has no spawned resource yet!");
			return;
		}
		rSource = spawnPoint.SpawnedSource.GetComponent<LevelControlRequestSource>();
		rSource.TaskStarted += TaskStarted;
	}
	
	private void TaskStarted()
	{
		rSource.TaskStarted -= TaskStarted;
		TriggerConditionFinished();
	}
	
	private void OnDisable()
	{
		if (rSource != null)
		{
			rSource.TaskStarted -= TaskStarted;
		}
	}
}
