/*
 * Posts CorruptedFarmPurged whenever this object receives a WorkFinishedMessage call.
 */
using UnityEngine;

public class CorruptedFarm : MonoBehaviour {
	
	void WorkFinishedMessage() {
		NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "CorruptedFarmPurged");
	}
}
