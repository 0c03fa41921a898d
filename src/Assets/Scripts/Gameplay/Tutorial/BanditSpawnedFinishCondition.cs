/*
 * Finishes the tutorial step on the first "BanditSpawned" notification after OnShow, removing the
 * observer first.
 */
using UnityEngine;

public class BanditSpawnedFinishCondition : AbstractTutorialFinishCondition 
{
	public void OnShow()
	{
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "BanditSpawned");
	}

	private void BanditSpawned()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "BanditSpawned", keepAsLast: true);
		TriggerConditionFinished();
	}
}
