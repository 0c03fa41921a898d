/*
 * Finishes the tutorial step on the first "HintClicked" notification after OnShow, then stops
 * observing it.
 */
using UnityEngine;

public class HintClickedFinishCondition : AbstractTutorialFinishCondition 
{
	public void OnShow()
	{
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "HintClicked");
	}

	private void HintClicked()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "HintClicked", keepAsLast: true);
		TriggerConditionFinished();
	}
}
