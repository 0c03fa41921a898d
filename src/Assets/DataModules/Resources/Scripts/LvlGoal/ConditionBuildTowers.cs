/*
 * Counts TowerFinished notifications while enabled and meets the goal once conditionCount towers
 * are done. The counter restarts at zero on every enable. The status shows progress clamped to the
 * target.
 */
using UnityEngine;

public class ConditionBuildTowers : AbstractCondition {

	public int conditionCount = 1;
	private int towersFinished = 0;

	void OnEnable() {
		towersFinished = 0;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "TowerFinished");
	}

	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "TowerFinished");
	}

	private void TowerFinished(NotificationCenter.Notification n) {
		towersFinished++;
		// With the default target of 1, the first finished tower meets the goal.
		if (towersFinished >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}

	public override string GetStatus() {
		string status = string.Empty;
		status += Mathf.Min(towersFinished, conditionCount) + "/" + conditionCount;
		return status;
	}
}
