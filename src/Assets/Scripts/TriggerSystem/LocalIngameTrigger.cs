/**
 * 
 * Trigger class can listen to different notifications during the game.
 * 
 * These notifications are always local, which means that they are referring
 * to one particular game object, which is the parent or the parents parent or the parents
 * parents parent and so on.
 * (e.g. WORKER_ACCEPTED: If ANY worker accepts a task, the notification is send. But the
 * parent or the parents parent or the parents parents parent and so on must be the worker,
 * sending the notification)
 * 
 * 
 **/

using UnityEngine;


/// <summary>
/// Registers no observer. The handlers below are never called from this class and are reached only
/// by their method names, so renaming one stops that trigger.
/// </summary>
public class LocalIngameTrigger : MonoBehaviour {
	
	public LOCAL_INGAME_TRIGGER_TYPE localTriggerType;
	public Abstract_SAS_ScriptAction action;
	
	/// <summary>
	/// Empty, so enabling or disabling subscribes or unsubscribes nothing.
	/// </summary>
	void OnEnable () {
	}
	
	void OnDisable () {
	}
	
	// ===========================================
	// Check each notification, against my type
	void OnWorkerPlanned() {
		if (localTriggerType == LOCAL_INGAME_TRIGGER_TYPE.TASK_PLANNED) {
			DoTrigger();
		}
	}
	
	void OnWorkerAccepted() {
		if (localTriggerType == LOCAL_INGAME_TRIGGER_TYPE.TASK_ACCEPTED) {
			DoTrigger();
		}
	}
	
	void OnTaskStarted() {
		if (localTriggerType == LOCAL_INGAME_TRIGGER_TYPE.TASK_STARTED) {
			DoTrigger();
		}
	}
	
	void OnTaskDone () {
		if (localTriggerType == LOCAL_INGAME_TRIGGER_TYPE.TASK_DONE) {
			DoTrigger();
		}
	}
	
	void FoodBonusAdded() {
		if (localTriggerType == LOCAL_INGAME_TRIGGER_TYPE.BONUS_FOOD_ADDED) {
			DoTrigger();
		}
	}
	
	void WoodBonusAdded() {
		if (localTriggerType == LOCAL_INGAME_TRIGGER_TYPE.BONUS_WOOD_ADDED) {
			DoTrigger();
		}
	}
	
	void GoldBonusAdded() {
		if (localTriggerType == LOCAL_INGAME_TRIGGER_TYPE.BONUS_GOLD_ADDED) {
			DoTrigger();
		}
	}
	
	void ManaBonusAdded(){
		if (localTriggerType == LOCAL_INGAME_TRIGGER_TYPE.BONUS_MANA_ADDED) {
			DoTrigger();
		}
	}
	
	void ResourceSpawned() {
		if (localTriggerType == LOCAL_INGAME_TRIGGER_TYPE.RESOURCE_SPAWNED) {
			DoTrigger();
		}
	}
	
	void TimeStolenBandit() {
		if (localTriggerType == LOCAL_INGAME_TRIGGER_TYPE.TIME_STOLEN) {
			DoTrigger();
		}
	}
	
	// =============================================
	
	void DoTrigger() {
		// action must be assigned, or this throws.
		action.Launch();
	}
}
