/*
 * Counts TavernEnabled notifications since the last enable and meets the goal when the count
 * reaches conditionCount. The status text is the clamped count over the target.
 */
using UnityEngine;

public class ConditionBuildTavern : AbstractCondition {
	
	public int conditionCount = 1;
	private int tavernsSoFar = 0;

	void OnEnable() {
		tavernsSoFar = 0;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "TavernEnabled");
	}

	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "TavernEnabled");
	}

	private void TavernEnabled() {
		// With a target of 3, the first two taverns send nothing new, and the third sends
		// ConditionMet.
		tavernsSoFar++;
		if (tavernsSoFar >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}

	public override string GetStatus() {
		string status = string.Empty;
		status += Mathf.Min(tavernsSoFar, conditionCount) + "/" + conditionCount;
		return status;
	}
}
