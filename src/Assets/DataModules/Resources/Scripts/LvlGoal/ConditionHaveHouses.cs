/*
 * On each HouseEnabled notification, recounts every House component in the scene instead of
 * keeping a running tally. The goal holds when at least conditionCount exist, and it can break
 * again if houses have disappeared by the next notification.
 */
using UnityEngine;

public class ConditionHaveHouses : AbstractCondition {

	public int conditionCount = 2;

	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "HouseEnabled");
	}

	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "HouseEnabled");
	}

	private void HouseEnabled(NotificationCenter.Notification n) {
		int housesExisting = FindObjectsOfType(typeof(House)).Length;
		if (housesExisting >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}

	public override string GetStatus() {
		int housesExisting = FindObjectsOfType(typeof(House)).Length;
		string status = string.Empty;
		// Counted live here too. Three houses against the default target of 2 read 2/2.
		status += Mathf.Min(housesExisting, conditionCount) + "/" + conditionCount;
		return status;
	}
}
