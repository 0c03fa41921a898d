/*
 * On each MintUpgraded notification, scans every Mint in the scene and counts those whose
 * BuildableRequestSource level is at least conditionLvl. The goal holds once that count reaches
 * conditionCount, and the status recomputes the count live.
 */
using UnityEngine;

public class ConditionUpgradeMints : AbstractCondition {
	
	public int conditionCount = 1;
	public int conditionLvl = 2;
	
	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "MintUpgraded");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "MintUpgraded");
	}
	
	private void MintUpgraded(NotificationCenter.Notification n) {
		int count = GetMintCount(conditionLvl);
		if (count >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}
	
	public override string GetStatus() {
		int count = GetMintCount(conditionLvl);
		string status = string.Empty;
		status += Mathf.Min(count, conditionCount) + "/" + conditionCount;
		return status;
	}
	
	private int GetMintCount(int minLvl) {
		Mint[] mints = (Mint[]) FindObjectsOfType(typeof(Mint));
		int count = 0;
		foreach (Mint mint in mints) {
			// Each mint must carry a BuildableRequestSource on its object. For example, mints at
			// levels 1 and 2 with conditionLvl 2 give a count of 1, which meets the default
			// target.
			if (mint.gameObject.GetComponent<BuildableRequestSource>().actualLevel >= minLvl) {
				count++;
			}
		}
		return count;
	}
}
