/*
 * Finishes the tutorial step once the count of WORKER_TYPE.WORKER workers reaches workersAmount,
 * checked on show and on each "WorkersAdded" notification.
 */
using UnityEngine;

public class HaveWorkersFinishCondition : AbstractTutorialFinishCondition 
{
	public int workersAmount = 2;
	
	/// <summary>
	/// Register for worker changed event.
	/// </summary>
	public void OnShow()
	{
		Register();
		// Also check for the condition beforehand
		CheckCondition();
	}
	
	private void CheckCondition()
	{
		if (IsConditionMet())
		{
			Unregister();
			TriggerConditionFinished();
		}
	}
	
	private bool IsConditionMet()
	{
		return ObjectManager.Workers.GetWorkerCount(WORKER_TYPE.WORKER) >= workersAmount;
	}
	
	private void Register()
	{
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "WorkersAdded");
	}
	
	private void Unregister()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "WorkersAdded", keepAsLast: true);
	}

	private void WorkersAdded(NotificationCenter.Notification n)
	{
		CheckCondition();
	}
}
