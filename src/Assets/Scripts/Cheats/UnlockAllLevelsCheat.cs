/*
 * Marks all levels unlocked on the player and posts "UnlockAllCheat" so listeners can refresh.
 */
using UnityEngine;

public class UnlockAllLevelsCheat : AbstractCheat {

	protected override void ExecuteCheat() {
		Player.Instance.UnlockedAll = true;
		NotificationCenter.DefaultCenter.PostNotification(
			NotificationCenter.Notification.Create(this.gameObject, "UnlockAllCheat"));
	}
}
