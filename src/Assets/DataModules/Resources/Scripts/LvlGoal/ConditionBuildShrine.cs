/*
 * Counts ShrineEnabled notifications since the last enable and meets the goal when the count
 * reaches conditionCount. The count only rises, so once the goal is met it stays met until
 * re-enabled.
 */
using UnityEngine;

public class ConditionBuildShrine : AbstractCondition {

	public int conditionCount = 1;
	private int shrinesSoFar = 0;

	void OnEnable() {
		shrinesSoFar = 0;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "ShrineEnabled");
	}

	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "ShrineEnabled");
	}

	private void ShrineEnabled() {
		shrinesSoFar++;
		if (shrinesSoFar >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}

	public override string GetStatus() {
		string status = string.Empty;
		// Clamped, so a count above the target shows as the target, for example 2/2.
		status += Mathf.Min(shrinesSoFar, conditionCount) + "/" + conditionCount;
		return status;
	}
}
