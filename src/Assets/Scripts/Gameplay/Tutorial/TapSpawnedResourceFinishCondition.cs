/*
 * Finishes the tutorial step on the first tap of the ClickableVertex on the resource spawned at
 * spawnPoint; if nothing is spawned when OnShow runs, an error is logged and no tap is watched.
 */
using UnityEngine;

public class TapSpawnedResourceFinishCondition : AbstractTutorialFinishCondition 
{
	public ResourceSpawnPoint spawnPoint;
	
	private ClickableVertex cVertex;
	
	public void OnShow()
	{
		if (!spawnPoint.IsSpawned)
		{
			Debug.LogError("SpawnPoint has no spawned resource yet!");
			return;
		}
		cVertex = spawnPoint.SpawnedSource.GetComponent<ClickableVertex>();
		cVertex.VextexTapped += VertexTapped;
	}
	
	private void VertexTapped()
	{
		cVertex.VextexTapped -= VertexTapped;
		TriggerConditionFinished();
	}
	
	private void OnDisable()
	{
		if (cVertex != null)
		{
			cVertex.VextexTapped -= VertexTapped;
		}
	}
}
