/*
 * Keeps a pooled object's animation speed in step with the fast harvest spell and the current game
 * speed. On spawn it caches the clip's base speed once and subscribes to spell start, spell end
 * and game speed notifications, then plays at the speed that matches the spell state. On despawn
 * it unsubscribes, restores the base speed and stops. Every speed it applies is multiplied by the
 * game speed.
 */
using UnityEngine;

// Use this script together with Animation to control its speed
// according to spell activation
public class FastHarvestAnimationSpeeder : MonoBehaviour {

	public Animation anim;

	// For pooling
	private bool spawned = false;
	private float originalSpeed;
	/// <summary>
	/// The base speed divided by the spell's time multiplier. A base speed of 1 with a multiplier
	/// of 2 gives 0.5.
	/// </summary>
	private float modifiedSpeed;
	private FastHarvestSpell fHSpell;
	private float lastUsedSpeed;	// Needed for gamespeed notification
	private bool initialized = false;

	void Init() {
		// Runs only on the first spawn, so the cached original speed is never read back after a
		// modified speed has been applied.
		if (!initialized) {
			fHSpell = (FastHarvestSpell) ObjectManager.Wizard.GetSpell(SPELL_TYPE.FAST_HARVEST);
			originalSpeed = anim[anim.clip.name].speed;
			modifiedSpeed = originalSpeed / fHSpell.timeMultiplier;

			initialized = true;
		}
	}

	void OnSpawned() {
		// Guards against a repeated spawn message registering the observers twice.
		if (!spawned) {
			Init();
			spawned = true;
			RegisterForFastHarvest();
			ChangeAnimationSpeed(fHSpell.IsActive ? modifiedSpeed : originalSpeed);
			anim.Play();
		}
	}

	void OnDespawned() {
		if (spawned) {
			spawned = false;
			UnregisterFromFastHarvest();
			ChangeAnimationSpeed(originalSpeed);
			anim.Stop();
		}
	}

	private void RegisterForFastHarvest() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellStarted");
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellEnded");
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "GameSpeedSet");
	}

	private void UnregisterFromFastHarvest() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "FastHarvestSpellStarted");
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "FastHarvestSpellEnded");
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "GameSpeedSet");
	}

	private void FastHarvestSpellStarted(NotificationCenter.Notification n) {
		ChangeAnimationSpeed(modifiedSpeed);
	}

	private void FastHarvestSpellEnded(NotificationCenter.Notification n) {
		ChangeAnimationSpeed(originalSpeed);
	}

	private void GameSpeedSet() {
		ChangeAnimationSpeed(lastUsedSpeed);
	}

	private void ChangeAnimationSpeed(float speed) {
		// Keeps the unscaled speed so GameSpeedSet can reapply it under a new game speed. For
		// example, 0.5 at game speed 2 plays at 1.
		anim[anim.clip.name].speed = speed * ObjectManager.GameSpeedManager.CurrentSpeed;
		lastUsedSpeed = speed;
	}
}
