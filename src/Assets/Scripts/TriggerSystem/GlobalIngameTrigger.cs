/**
 * 
 * Trigger class can listen to different notifications during the game.
 * 
 * These notifications are always global, which means that they are not referring
 * to any particular game object, but will a fired notification reach any game object
 * to which a Notification Center class is attached, the trigger registered for the
 * notification will be launched.
 * (e.g. SPELL_WORKER_SPEED_END: If a worker speed spell has ended, the END notification
 * is launched and the registered trigger does the effect of the action)
 * 
 * 
 **/

using UnityEngine;

/// <summary>
/// Runs the assigned action when the notification name that globalTriggerType maps to reaches this
/// game object. Registration follows enable and disable, and each handler checks the type again
/// before it launches.
/// </summary>
public class GlobalIngameTrigger : MonoBehaviour {

	/// <summary>
	/// Selects both the notification name registered in RegisterSelf and the one handler below that
	/// can launch the action. Change it only while the component is disabled, because
	/// UnregisterSelf removes the name derived from the current value.
	/// </summary>
	public GLOBAL_INGAME_TRIGGER_TYPE globalTriggerType;	
	/// <summary>
	/// Must be assigned, because DoTrigger calls Launch on it directly.
	/// </summary>
	public Abstract_SAS_ScriptAction action;
	
	
	/// <summary>
	/// Registers first and then replays active state, so a trigger enabled while a worker-speed
	/// spell is running still launches its action.
	/// </summary>
	void OnEnable () {
		RegisterSelf();
		
		// Only the worker-speed start type is replayed here; every other type waits for its next
		// notification.
		FireActiveNotifications();
	}
	
	void OnDisable () {
		UnregisterSelf();
	}
	
	/// <summary>
	/// Replays the worker-speed start if the spell is already active at enable time, because its
	/// notification may have been sent before this trigger registered.
	/// </summary>
	void FireActiveNotifications() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.SPELL_WORKER_SPEED_START) {
			// With no wizard there is no spell state to read, so nothing is replayed.
			if (ObjectManager.Wizard != null) {
				// The cast and the IsActive read need GetSpell to return a non-null
				// WorkerSpeedSpell for WORKER_SPEED.
				WorkerSpeedSpell wsSpell = (WorkerSpeedSpell) ObjectManager.Wizard.GetSpell(SPELL_TYPE.WORKER_SPEED);
				if (wsSpell.IsActive) {
					// Calls the handler directly, so the action launches exactly as it would for a
					// delivered notification.
					WorkerSpeedSpellStarted();
				}
			}
		}
	}
	
	/// <summary>
	/// Each registered name matches a handler method name below. A new type needs a case here, a
	/// matching case in UnregisterSelf and a handler with that exact name.
	/// </summary>
	void RegisterSelf() {
		switch (globalTriggerType) {
		case GLOBAL_INGAME_TRIGGER_TYPE.ANY_GOAL_DONE:
			// The spelling GoalAccoplished is shared with the handler method below; both must stay
			// identical.
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "GoalAccoplished");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.ALL_GOALS_DONE:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "AllGoalsDone");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.LVL_GOLD_TIME_ELAPSED:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "LvlGoldElapsed");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.LVL_SILVER_TIME_ELAPSED:
			// The silver-time type registers under LvlElapsed, not under a silver-specific name.
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "LvlElapsed");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_CHEAPER_REQUIREMENTS_START:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "CheaperRequirementsSpellStarted");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_CHEAPER_REQUIREMENTS_END:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "CheaperRequirementsSpellEnded");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_FAST_HARVEST_START:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellStarted");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_FAST_HARVEST_END:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FastHarvestSpellEnded");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_MOTHER_NATURE_AID_START:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "MotherNatureAidSpellStarted");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_MOTHER_NATURE_AID_END:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "MotherNatureAidSpellEnded");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_TREE_REJUVENATION_CAST:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "RejuvenateTrees");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_WORKER_SPEED_START:
			// This is the one type whose start event is also replayed by FireActiveNotifications
			// on enable.
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WorkerSpeedSpellStarted");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_WORKER_SPEED_END:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WorkerSpeedSpellEnded");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.WORKER_SHOWN:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WorkerShown");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.WORKER_HIDDEN:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WorkerHidden");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.WORKER_RESCUED:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WorkerRescued");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.BANDIT_SPAWNED:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "BanditSpawned");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.REWARD_GAINED:
			// REWARD_GAINED listens for LevelControlReward, a name that differs from the enum
			// value.
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "LevelControlReward");
			break;
        case GLOBAL_INGAME_TRIGGER_TYPE.BANDIT_STOLE_TIME:
            NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "BanditStoleTime");
            break;
		// An unmapped enum value only logs a warning, so the trigger stays enabled without
		// listening for anything.
		default:
			Debug.LogWarning("Unknown GLOBAL_INGAME_TRIGGER_TYPE: " + globalTriggerType.ToString());
			break;
		}
	}
	
	/// <summary>
	/// Mirrors RegisterSelf case for case with RemoveObserver, so disabling removes exactly the
	/// name that enabling added.
	/// </summary>
	void UnregisterSelf() {
		switch (globalTriggerType) {
		case GLOBAL_INGAME_TRIGGER_TYPE.ANY_GOAL_DONE:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "GoalAccoplished");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.ALL_GOALS_DONE:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "AllGoalsDone");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.LVL_GOLD_TIME_ELAPSED:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "LvlGoldElapsed");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.LVL_SILVER_TIME_ELAPSED:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "LvlElapsed");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_CHEAPER_REQUIREMENTS_START:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "CheaperRequirementsSpellStarted");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_CHEAPER_REQUIREMENTS_END:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "CheaperRequirementsSpellEnded");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_FAST_HARVEST_START:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "FastHarvestSpellStarted");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_FAST_HARVEST_END:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "FastHarvestSpellEnded");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_MOTHER_NATURE_AID_START:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "MotherNatureAidSpellStarted");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_MOTHER_NATURE_AID_END:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "MotherNatureAidSpellEnded");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_TREE_REJUVENATION_CAST:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "RejuvenateTrees");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_WORKER_SPEED_START:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WorkerSpeedSpellStarted");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.SPELL_WORKER_SPEED_END:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WorkerSpeedSpellEnded");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.WORKER_SHOWN:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WorkerShown");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.WORKER_HIDDEN:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WorkerHidden");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.WORKER_RESCUED:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WorkerRescued");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.BANDIT_SPAWNED:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "BanditSpawned");
			break;
		case GLOBAL_INGAME_TRIGGER_TYPE.REWARD_GAINED:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "LevelControlReward");
			break;
        case GLOBAL_INGAME_TRIGGER_TYPE.BANDIT_STOLE_TIME:
            NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "BanditStoleTime");
            break;
		// Unknown types registered nothing, so there is nothing to remove and no second warning.
		default:
			break;
		}
	}
	
	
	// ===========================================
	// Check each notification, against my type
	
	void GoalAccoplished() {
		// Observers are registered per game object, not per component, so this type check keeps
		// the trigger from launching for a name that another trigger on the same object
		// registered.
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.ANY_GOAL_DONE) {
			DoTrigger();
		}
	}
	
	/// <summary>
	/// A handler whose type does not match returns without doing anything.
	/// </summary>
	void AllGoalsDone() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.ALL_GOALS_DONE) {
			DoTrigger();
		}
	}
	
	void LvlGoldElapsed() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.LVL_GOLD_TIME_ELAPSED) {
			DoTrigger();
		}
	}
	
	/// <summary>
	/// Fires on the LvlElapsed notification, which RegisterSelf maps to the silver-time type.
	/// </summary>
	void LvlElapsed() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.LVL_SILVER_TIME_ELAPSED) {
			DoTrigger();
		}
	}
	
	void CheaperRequirementsSpellStarted() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.SPELL_CHEAPER_REQUIREMENTS_START) {
			DoTrigger();
		}
	}
	
	void CheaperRequirementsSpellEnded() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.SPELL_CHEAPER_REQUIREMENTS_END) {
			DoTrigger();
		}
	}
	
	void FastHarvestSpellStarted() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.SPELL_FAST_HARVEST_START) {
			DoTrigger();
		}
	}
	
	void FastHarvestSpellEnded() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.SPELL_FAST_HARVEST_END) {
			DoTrigger();
		}
	}
	
	void MotherNatureAidSpellStarted() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.SPELL_MOTHER_NATURE_AID_START) {
			DoTrigger();
		}
	}
	
	void MotherNatureAidSpellEnded() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.SPELL_MOTHER_NATURE_AID_END) {
			DoTrigger();
		}
	}
	
	/// <summary>
	/// Fires on the RejuvenateTrees notification, registered for the tree-rejuvenation cast type.
	/// </summary>
	void RejuvenateTrees() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.SPELL_TREE_REJUVENATION_CAST) {
			DoTrigger();
		}
	}
	
	void WorkerSpeedSpellStarted() {
		// Besides notification delivery, FireActiveNotifications also reaches this check when the
		// spell is already active at enable.
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.SPELL_WORKER_SPEED_START) {
			DoTrigger();
		}
	}
	
	void WorkerSpeedSpellEnded() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.SPELL_WORKER_SPEED_END) {
			DoTrigger();
		}
	}
	
	void WorkerShown() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.WORKER_SHOWN) {
			DoTrigger();
		}
	}
	
	void WorkerHidden() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.WORKER_HIDDEN) {
			DoTrigger();
		}
	}
	
	void WorkerRescued() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.WORKER_RESCUED) {
			DoTrigger();
		}
	}
	
	void BanditSpawned() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.BANDIT_SPAWNED) {
			DoTrigger();
		}
	}
	
	/// <summary>
	/// Fires on LevelControlReward, registered for REWARD_GAINED.
	/// </summary>
	void LevelControlReward() {
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.REWARD_GAINED) {
			DoTrigger();
		}
	}
	
	void BanditStoleTime() {
		// Fires on BanditStoleTime, the last case added to both registration switches.
		if (globalTriggerType == GLOBAL_INGAME_TRIGGER_TYPE.BANDIT_STOLE_TIME) {
			DoTrigger();
		}
	}
	
	/// <summary>
	/// Every matching handler, and the enable-time replay, launches the action through here.
	/// </summary>
	void DoTrigger() {
		action.Launch();
	}
}
