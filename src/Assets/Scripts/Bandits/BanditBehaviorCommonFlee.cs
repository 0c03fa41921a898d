/*
 * A bandit that steals, fights and dies, and freezes in place while the nature aid spell lasts.
 * When the spell starts, an entangle particle effect spawns at the bandit and its action pauses;
 * when the spell ends, the effect hides and the action resumes. Fleeing here means dying: a death
 * animation plays, a short wait follows, and the bandit is destroyed and leaves a mushroom.
 */
using System.Collections;
using UnityEngine;

public class BanditBehaviorCommonFlee : BanditBehavior
{
	EntangleEffectController entangleEffect;
	
	void OnEnable()
	{
		// Registered only while enabled, so a disabled bandit ignores the spell.
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "MotherNatureAidSpellStarted");		
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "MotherNatureAidSpellEnded");		
	}

	void OnDisable()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "MotherNatureAidSpellStarted");		
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "MotherNatureAidSpellEnded");		
	}
	
	void MotherNatureAidSpellStarted(NotificationCenter.Notification n)
	{
		Transform t = PoolManager.Pools["Particles"].Spawn(ObjectManager.Prefabs.entangleParticles);
		t.position = this.transform.position;
		entangleEffect = t.GetComponent<EntangleEffectController>();
		
		PauseBanditAction();
	}

	void MotherNatureAidSpellEnded(NotificationCenter.Notification n)
	{
		HideEntangleEffect();
		UnpauseBanditAction();
	}
	
	void HideEntangleEffect()
	{
		if (entangleEffect != null)
		{
			entangleEffect.HideEffect();
		}
		entangleEffect = null;
	}

	public override void GoAndSteal ()
	{
		IBanditAction action = Services.BanditActions.CreateGoAndStealAction(Bandit.timeToSteal);
		
		if (Paused)
		{
			// A steal order given during the spell replaces the saved action, so the steal starts
			// when the spell ends instead of now.
			LastAction = action;
		}
		else
		{
			SetCurrentAction(action);
		}
	}

	public override void FleeAway ()
	{
		StartCoroutine(DieCoroutine());
	}

	IEnumerator DieCoroutine()
	{
		Bandit.Animate(BANDIT_ANIMATION_TYPE.DEATH);
		
		HideEntangleEffect ();
		
		yield return new WaitForSeconds(0.1f);
		
		Destroy(this.gameObject);
		// Destroy takes effect at the end of the frame, so this transform's position can still be
		// read for the spawn.
		PoolManager.Pools["IngameMisc"].Spawn(ObjectManager.Prefabs.deadBanditMushroom, this.transform.position, Quaternion.identity);
	}

	public override void FightTroll (Worker troll, IMicroActionTask task)
	{
		IBanditAction action = Services.BanditActions.CreateFightAction(troll.transform, task);
		SetCurrentAction(action);
	}

	public override void OnFled ()
	{
		
		Destroy (this.gameObject);
	}

	public override void TimeStolen ()
	{
		// Records this bandit's amount before notifying listeners and cancelling its request
		// source.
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
