/*
 * Posts a "StartMapTutorial" notification from this object.
 */
using UnityEngine;

public class StartMapTutorialCheat : AbstractCheat {

	protected override void ExecuteCheat() {
		NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(this.gameObject, "StartMapTutorial"));
	}
}
