/*
 * Counts WoodcutterEnabled notifications since the last enable and meets the goal when
 * conditionCount is reached. The status shows the clamped count over the target.
 */
using UnityEngine;

public class ConditionBuildWoodcutter : AbstractCondition {

	public int conditionCount = 1;
	private int woodcuttersSoFar = 0;

	void OnEnable() {
		woodcuttersSoFar = 0;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WoodcutterEnabled");
	}

	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WoodcutterEnabled");
	}

	private void WoodcutterEnabled() {
		woodcuttersSoFar++;
		if (woodcuttersSoFar >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}

	public override string GetStatus() {
		string status = string.Empty;
		// Clamped, so 3 woodcutters against a target of 1 read 1/1.
		status += Mathf.Min(woodcuttersSoFar, conditionCount) + "/" + conditionCount;
		return status;
	}
}
