/*
 * Counts CorruptedFarmPurged notifications while enabled and meets the goal once conditionCount
 * farms have been purged. The counter restarts at zero on every enable.
 */
using UnityEngine;

public class ConditionPurgeCorruptedFarms : AbstractCondition {

	public int conditionCount = 2;
	private int purgedSoFar = 0;
	
	private void OnEnable() {
		purgedSoFar = 0;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "CorruptedFarmPurged");
	}
	
	private void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "CorruptedFarmPurged");
	}
	
	private void CorruptedFarmPurged() {
		purgedSoFar++;
		// With the default target of 2, the first purge leaves the goal unmet and the second meets
		// it.
		if (purgedSoFar >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}
	
	public override string GetStatus() {
		string status = string.Empty;
		status += Mathf.Min(purgedSoFar, conditionCount) + "/" + conditionCount;
		return status;
	}
}
