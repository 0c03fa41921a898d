/*
 * A bandit bound to a patch of evil land. It never steals and only fights. When driven off, it
 * destroys itself, removes the land after one second, shows the purge effect and announces the
 * purge; a theft works as it does for other bandits.
 */
using UnityEngine;

public class BanditBehaviorEvilLandGuardian : BanditBehavior
{
	public GameObject evilLand;
	public GameObject purgeEffect;
	
	public override void GoAndSteal ()
	{
		Debug.LogWarning ("Evil land guardian refuses to go and steal. It guards the evil land!");
	}

	public override void FleeAway ()
	{
		Destroy(this.gameObject);
		PoolManager.Pools["IngameMisc"].Spawn(ObjectManager.Prefabs.deadBanditMushroom, this.transform.position, Quaternion.identity);
		
		// Both scene references are optional, and either one can be left unassigned.
		if (evilLand != null)
			Destroy(evilLand, 1.0f);
		
		if (purgeEffect != null)
			purgeEffect.SetActive(true);
		
		NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "EvilLandPurged");
	}

	public override void FightTroll (Worker troll, IMicroActionTask task)
	{
		IBanditAction action = Services.BanditActions.CreateFightAction(troll.transform, task);
		// No pause handling applies here, so a fight order always goes through the swap at once.
		SetCurrentAction(action);
	}

	public override void OnFled ()
	{
		Destroy (this.gameObject);
	}

	public override void TimeStolen ()
	{
		Bandit.lastTimeAmountStolen = Bandit.timeToSteal;
		SendMessage("TimeStolenBandit", SendMessageOptions.DontRequireReceiver);
		NotificationCenter.DefaultCenter.PostNotification (NotificationCenter.Notification.Create (gameObject, "BanditStoleTime"));
		Bandit.rSource.CancelRequestSource();
		Destroy (this.gameObject);
		PoolManager.Pools["IngameMisc"].Spawn(
			ObjectManager.Prefabs.timeStolenPuff,
			this.transform.position,
			Quaternion.identity
			);
	}
}
