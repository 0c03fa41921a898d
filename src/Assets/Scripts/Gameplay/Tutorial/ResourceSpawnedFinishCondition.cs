using UnityEngine;

public class ResourceSpawnedFinishCondition : AbstractTutorialFinishCondition 
{
	public ResourceSpawnPoint spawnPoint;

	public void OnShow()
	{
		// Already spawned: finishes without subscribing, since the event will not come.
		if (spawnPoint.IsSpawned)
		{
			// if already spawned dont register for the spawned - call
			TriggerConditionFinished();
		}
		else
		{
			// register for the spawned event and catch it to trigger the tutorial finish
			spawnPoint.ResourceSpawnedEvent += ResourceSpawned;
		}
	}
	
	private void ResourceSpawned()
	{
		spawnPoint.ResourceSpawnedEvent -= ResourceSpawned;
		TriggerConditionFinished();
	}
	
	/// <summary>
	/// Unsubscribes on any deactivation, including the one after finishing.
	/// </summary>
	private void OnDisable()
	{
		if (spawnPoint != null)
		{
			spawnPoint.ResourceSpawnedEvent -= ResourceSpawned;
		}
	}
}
