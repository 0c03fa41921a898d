/*
 * Scales the worker's walk animation speed by the worker-speed spell's multiplier while that spell
 * is active. On first spawn it caches the animator's original speed and the boosted speed. It
 * observes the spell's start and end notifications only between OnSpawned and OnDespawned, and
 * restores the original speed on despawn.
 */
using UnityEngine;

public class WorkerSpeedAnimationSpeeder : MonoBehaviour {
	
	public WorkerAnimator workerAnimator;
	
	/// <summary>
	/// Guards against repeated spawn or despawn calls, so observers are added and removed once per
	/// cycle.
	/// </summary>
	private bool spawned = false;	//flag for spawning and despawning

	private float originalSpeed;
	private float modifiedSpeed;
	
	private WorkerSpeedSpell wsSpell;
	private bool initialized = false;
	

	/// <summary>
	/// Runs once: the original speed is read from the animator only on the first spawn, so later
	/// values written by ChangeAnimationSpeed are never taken as the baseline.
	/// </summary>
	private void Init(){
		if(!initialized){
			wsSpell = (WorkerSpeedSpell) ObjectManager.Wizard.GetSpell(SPELL_TYPE.WORKER_SPEED);
			originalSpeed = workerAnimator.walkSpeedModifier;
			// Example: an original speed of 1 and a multiplier of 1.5 give a boosted speed of 1.5.
			modifiedSpeed = originalSpeed * wsSpell.speedMultiplier;
			
			initialized = true;
		}
	}
	
	private void OnSpawned(){
		if(!spawned){
			Init();
			
			spawned = true;
			
			// The spell may have started while this object was despawned and not observing, so the
			// speed is chosen from the spell's current IsActive state.
			RegisterForWorkerSpeed();
			
			// set modified or original
			ChangeAnimationSpeed(wsSpell.IsActive?modifiedSpeed:originalSpeed);
		}
			
	}
	
	
	private void OnDespawned(){
		if(spawned){
			spawned = false;
			
			UnregisterFromWorkerSpeed();
			
			// Resets to the original speed so the object begins its next spawn at the normal
			// speed.
			ChangeAnimationSpeed(originalSpeed);
		}
	}

	// RESOURCES SPEED UP NOTIFICATION CENTER
	
	private void RegisterForWorkerSpeed(){
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WorkerSpeedSpellStarted");
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WorkerSpeedSpellEnded");
	}
	
	private void UnregisterFromWorkerSpeed(){
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WorkerSpeedSpellStarted");
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WorkerSpeedSpellEnded");
	}
	
	private void WorkerSpeedSpellStarted(NotificationCenter.Notification n){
		ChangeAnimationSpeed(modifiedSpeed);
	}
		

	private void WorkerSpeedSpellEnded(NotificationCenter.Notification n){
		ChangeAnimationSpeed(originalSpeed);
	}
	
	
	// END RESOURCES SPEED UP NOTIFICATION CENTER
	
	
	
	
	private void ChangeAnimationSpeed(float speed){
		workerAnimator.walkSpeedModifier = speed;
	}
}
