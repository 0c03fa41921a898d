/*
 * Posts "TavernEnabled" whenever enabled and, half a second after a WorkFinishedMessage call,
 * posts "TavernUpgraded" through the default notification center.
 */
using UnityEngine;
using System.Collections;

public class Tavern : MonoBehaviour {
	
	private void OnEnable(){
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "TavernEnabled"));
	}

	private void WorkFinishedMessage() {
		StartCoroutine(TavernUpgradedCoroutine());
	}

	private IEnumerator TavernUpgradedCoroutine(){
		yield return new WaitForSeconds(0.5f);
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "TavernUpgraded"));
	}

}
