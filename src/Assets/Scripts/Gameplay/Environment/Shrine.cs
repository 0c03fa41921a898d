/*
 * Posts "ShrineEnabled" from this object each time it is enabled.
 */
using UnityEngine;

public class Shrine : MonoBehaviour {
	
	private void OnEnable(){
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "ShrineEnabled"));
	}
}
