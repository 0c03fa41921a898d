/*
 * On each WorkersAdded notification, asks the worker manager for the current count of the
 * configured worker type. The goal holds when that count is at least conditionCount. The status
 * reads the same count live, clamped to the target.
 */
using UnityEngine;

public class ConditionHaveWorkers : AbstractCondition {

	public WORKER_TYPE type;
	public int conditionCount = 3;

	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WorkersAdded");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WorkersAdded");
	}
	
	private void WorkersAdded(NotificationCenter.Notification n) {
		int count = ObjectManager.Workers.GetWorkerCount(type);
		// With the default target of 3, a count of 2 stays unmet and 3 meets it.
		if (count >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}

	public override string GetStatus() {
		int count = ObjectManager.Workers.GetWorkerCount(type);
		string status = string.Empty;
		status += Mathf.Min(count, conditionCount) + "/" + conditionCount;
		return status;
	}
}
