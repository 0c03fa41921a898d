/*
 * On each TavernUpgraded notification, scans every Tavern in the scene and counts those whose
 * BuildableRequestSource level is at least conditionLvl. The goal holds once that count reaches
 * conditionCount, and the status shows the same count, clamped, computed live.
 */
using UnityEngine;

public class ConditionUpgradeTaverns : AbstractCondition {
	
	public int conditionCount = 1;
	public int conditionLvl = 2;
	
	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "TavernUpgraded");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "TavernUpgraded");
	}
	
	private void TavernUpgraded(NotificationCenter.Notification n) {
		int count = GetTavernCount(conditionLvl);
		if (count >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}
	
	public override string GetStatus() {
		int count = GetTavernCount(conditionLvl);
		string status = string.Empty;
		status += Mathf.Min(count, conditionCount) + "/" + conditionCount;
		return status;
	}
	
	private int GetTavernCount(int minLvl) {
		Tavern[] taverns = (Tavern[]) FindObjectsOfType(typeof(Tavern));
		int count = 0;
		foreach (Tavern tavern in taverns) {
			// Each tavern must carry a BuildableRequestSource on its object. With conditionLvl 2,
			// taverns at levels 1 and 1 count 0, and one at level 3 counts 1.
			if (tavern.gameObject.GetComponent<BuildableRequestSource>().actualLevel >= minLvl) {
				count++;
			}
		}
		return count;
	}
}
