/*
 * Finishes the tutorial step on the first "GlobalSelectionRequested" notification after OnShow,
 * removing its observer before finishing.
 */
using UnityEngine;

public class GlobalSelectionFinishCondition : AbstractTutorialFinishCondition 
{
	public void OnShow()
	{
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "GlobalSelectionRequested");
	}

	private void GlobalSelectionRequested()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "GlobalSelectionRequested", keepAsLast: true);
		TriggerConditionFinished();
	}
}
