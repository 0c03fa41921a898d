/*
 * Finishes the tutorial step on rSource's first TaskStarted event after show, unsubscribing in the
 * handler and on disable.
 */
using UnityEngine;

public class TaskStartedFinishCondition : AbstractTutorialFinishCondition 
{
	public LevelControlRequestSource rSource;
	
	public void OnShow()
	{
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
