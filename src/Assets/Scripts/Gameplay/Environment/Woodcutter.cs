/*
 * Posts "WoodcutterEnabled" on every enable and, half a second after a WorkFinishedMessage call,
 * posts "WoodcutterUpgraded" through the default notification center with this object as sender.
 */
using UnityEngine;
using System.Collections;

public class Woodcutter : MonoBehaviour {

	private void OnEnable(){
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "WoodcutterEnabled"));
	}

	private void WorkFinishedMessage() {
		StartCoroutine(WoodcutterUpgradedCoroutine());
	}

	private IEnumerator WoodcutterUpgradedCoroutine(){
		yield return new WaitForSeconds(0.5f);
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "WoodcutterUpgraded"));
	}

}
