/*
 * Finishes the tutorial step on rSource's first TaskDone event after show, unsubscribing in the
 * handler and on disable.
 */
using UnityEngine;

public class TaskDoneFinishCondition : AbstractTutorialFinishCondition 
{
	public LevelControlRequestSource rSource;

	public void OnShow()
	{
		rSource.TaskDone += TaskDone;
	}

	private void TaskDone()
	{
		rSource.TaskDone -= TaskDone;
		TriggerConditionFinished();
	}

	private void OnDisable()
	{
		if (rSource != null)
		{
			rSource.TaskDone -= TaskDone;
		}
	}
}
