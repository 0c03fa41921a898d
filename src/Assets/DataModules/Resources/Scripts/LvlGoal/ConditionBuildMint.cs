/*
 * Counts MintEnabled notifications received while enabled and treats the goal as met once the
 * count reaches conditionCount. Progress is reported as "count/target", for example 1/1 after the
 * first mint with the default target.
 */
using UnityEngine;

public class ConditionBuildMint : AbstractCondition {

	public int conditionCount = 1;
	private int mintsSoFar = 0;

	void OnEnable() {
		mintsSoFar = 0;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "MintEnabled");
	}

	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "MintEnabled");
	}

	private void MintEnabled() {
		mintsSoFar++;
		if (mintsSoFar >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}

	public override string GetStatus() {
		string status = string.Empty;
		// Clamped, so extra mints still read 3/3 rather than 4/3.
		status += Mathf.Min(mintsSoFar, conditionCount) + "/" + conditionCount;
		return status;
	}
}
