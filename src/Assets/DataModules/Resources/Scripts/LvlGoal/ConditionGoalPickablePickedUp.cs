/*
 * Counts GoalPickableTaken notifications whose request source matches the configured pickable
 * type, and meets the goal once conditionCount of them arrive. The counter restarts on each
 * enable.
 */
using UnityEngine;

public class ConditionGoalPickablePickedUp : AbstractCondition {

	public int conditionCount = 1;
	public GoalPickableRequestSource.PickableType type;
	private int pickablesPickedUp = 0;

	void OnEnable() {
		pickablesPickedUp = 0;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "GoalPickableTaken");
	}

	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "GoalPickableTaken");
	}

	private void GoalPickableTaken(NotificationCenter.Notification n) {
		// The notification's data must be a GoalPickableRequestSource, or this cast throws.
		GoalPickableRequestSource gPRequest = (GoalPickableRequestSource) n.Data;
		// Pickups of any other type are ignored and raise no ConditionChanged.
		if (gPRequest.type == type) {
			pickablesPickedUp++;
			if (pickablesPickedUp >= conditionCount) {
				ConditionHolds();
			} else {
				ConditionDoesNotHold();
			}
			TriggerConditionChanged();
		}
	}

	public override string GetStatus() {
		string status = string.Empty;
		status += Mathf.Min(pickablesPickedUp, conditionCount) + "/" + conditionCount;
		return status;
	}
}
