/*
 * On each HouseUpgraded notification, scans every House in the scene and counts those whose
 * BuildableRequestSource level is at least conditionLvl. The goal holds once that count reaches
 * conditionCount, and the status recomputes the same count live.
 */
using UnityEngine;

public class ConditionUpgradeHouses : AbstractCondition {
	
	public int conditionCount = 2;
	public int conditionLvl = 2;
	
	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "HouseUpgraded");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "HouseUpgraded");
	}
	
	private void HouseUpgraded(NotificationCenter.Notification n) {
		int count = GetHouseCount(conditionLvl);
		if (count >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}
	
	public override string GetStatus() {
		int count = GetHouseCount(conditionLvl);
		string status = string.Empty;
		status += Mathf.Min(count, conditionCount) + "/" + conditionCount;
		return status;
	}
	
	private int GetHouseCount(int minLvl) {
		House[] houses = (House[]) FindObjectsOfType(typeof(House));
		int count = 0;
		foreach (House house in houses) {
			// Each house must carry a BuildableRequestSource on its object. For example, houses at
			// levels 1, 2 and 3 with conditionLvl 2 count as 2.
			if (house.gameObject.GetComponent<BuildableRequestSource>().actualLevel >= minLvl) {
				count++;
			}
		}
		return count;
	}
}
