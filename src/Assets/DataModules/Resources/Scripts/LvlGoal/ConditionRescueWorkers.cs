/*
 * Counts WorkerRescued notifications while enabled and meets the goal once conditionCount workers
 * have been freed. The counter restarts at zero whenever the component is enabled again.
 */
using UnityEngine;

public class ConditionRescueWorkers : AbstractCondition {
	
	public int conditionCount = 2;
	private int rescuedSoFar = 0;
	
	void OnEnable() {
		rescuedSoFar = 0;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WorkerRescued");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WorkerRescued");
	}
	
	private void WorkerRescued(NotificationCenter.Notification n) {
		rescuedSoFar++;
		if (rescuedSoFar >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}
	
	public override string GetStatus() {
		string status = string.Empty;
		// The status stops at the target. For example, 4 rescued against 2 reads 2/2.
		status += Mathf.Min(rescuedSoFar, conditionCount) + "/" + conditionCount;
		return status;
	}
}
