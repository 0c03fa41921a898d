/*
 * Counts ElementTaken notifications while enabled and meets the goal once conditionCount elements
 * have been taken. The counter resets whenever the component is enabled again.
 */
using UnityEngine;

public class ConditionElementsTaken : AbstractCondition {

	public int conditionCount = 1;
	private int elementsTaken = 0;

	void OnEnable() {
		elementsTaken = 0;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "ElementTaken");
	}

	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "ElementTaken");
	}

	private void ElementTaken(NotificationCenter.Notification n) {
		elementsTaken++;
		if (elementsTaken >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}

	public override string GetStatus() {
		string status = string.Empty;
		// The status stops at the target. For example, 5 taken against a target of 3 shows 3/3.
		status += Mathf.Min(elementsTaken, conditionCount) + "/" + conditionCount;
		return status;
	}
}
