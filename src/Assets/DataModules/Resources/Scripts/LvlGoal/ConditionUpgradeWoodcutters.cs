/*
 * On each WoodcutterUpgraded notification, scans every Woodcutter in the scene and counts those
 * whose BuildableRequestSource level is at least conditionLvl. The goal holds when that count
 * reaches conditionCount, and the status text recomputes the same count live, clamped to the
 * target.
 */
using UnityEngine;

public class ConditionUpgradeWoodcutters : AbstractCondition {
	
	public int conditionCount = 1;
	public int conditionLvl = 2;
	
	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WoodcutterUpgraded");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WoodcutterUpgraded");
	}
	
	private void WoodcutterUpgraded(NotificationCenter.Notification n) {
		int count = GetWoodcutterCount(conditionLvl);
		if (count >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}
	
	public override string GetStatus() {
		int count = GetWoodcutterCount(conditionLvl);
		string status = string.Empty;
		status += Mathf.Min(count, conditionCount) + "/" + conditionCount;
		return status;
	}
	
	private int GetWoodcutterCount(int minLvl) {
		Woodcutter[] woodcutters = (Woodcutter[]) FindObjectsOfType(typeof(Woodcutter));
		int count = 0;
		foreach (Woodcutter woodcutter in woodcutters) {
			// Each woodcutter must carry a BuildableRequestSource on its object. For example,
			// levels 2, 2 and 1 with conditionLvl 2 count as 2, which reads 1/1 against the
			// default target.
			if (woodcutter.gameObject.GetComponent<BuildableRequestSource>().actualLevel >= minLvl) {
				count++;
			}
		}
		return count;
	}
}
