/*
 * Counts EvilLandPurged notifications and meets the goal once conditionCount lands have been
 * purged. The count is reset only in Start, not on enable, so it carries over if the component is
 * disabled and re-enabled.
 */
using UnityEngine;

public class ConditionPurgeEvilLands : AbstractCondition {

	public int conditionCount = 2;
	private int evilLandsPurged = 0;
	
	private void Start() {
		evilLandsPurged = 0;
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "EvilLandPurged");
	}
	
	private void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "EvilLandPurged");
	}
	
	private void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "EvilLandPurged");
	}
	
	private void EvilLandPurged(NotificationCenter.Notification n) {
		evilLandsPurged++;
		// With the default target of 2, the second purge sends ConditionMet.
		if (evilLandsPurged >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}
	
	public override string GetStatus() {
		string status = string.Empty;
		// Clamped, so three purges against 2 read 2/2.
		status += Mathf.Min(evilLandsPurged, conditionCount) + "/" + conditionCount;
		return status;
	}
}
