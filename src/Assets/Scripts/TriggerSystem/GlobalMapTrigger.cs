/**
 * 
 * Trigger class can listen to different notifications on map.
 * 
 * These notifications are always global, which means that they are not referring
 * to any particular map object, but will a fired notification reach any game object
 * to which a Notification Center class is attached, the trigger registered for the
 * notification will be launched.
 * 
 **/

using UnityEngine;

/// <summary>
/// Launches the assigned action when the notification name mapped from globalTriggerType reaches
/// this game object. Unlike GlobalIngameTrigger, it replays no already-active state on enable.
/// </summary>
public class GlobalMapTrigger : MonoBehaviour {
	
	/// <summary>
	/// Change it only while disabled, because UnregisterSelf removes the name derived from the
	/// current value.
	/// </summary>
	public GLOBAL_MAP_TRIGGER_TYPE globalTriggerType;
	/// <summary>
	/// Must be assigned, because DoTrigger calls Launch on it directly.
	/// </summary>
	public Abstract_SAS_ScriptAction action;
	
	
	/// <summary>
	/// Registration lasts from enable to disable, so notifications sent while the trigger is
	/// disabled are missed.
	/// </summary>
	void OnEnable () {
		RegisterSelf();
	}
	
	void OnDisable () {
		UnregisterSelf();
	}
	
	/// <summary>
	/// Each notification name matches the handler method of the same name below. A new type needs a
	/// case here, one in UnregisterSelf and a handler with that name.
	/// </summary>
	void RegisterSelf() {
		switch (globalTriggerType) {
		case GLOBAL_MAP_TRIGGER_TYPE.MAP_TUTORIAL_STARTED:
			// MAP_TUTORIAL_STARTED listens for StartMapTutorial, a name that differs from the enum
			// value.
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "StartMapTutorial");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.NEW_GEAR_AVAILABLE:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "NewGearOnMap");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.GEAR_TO_REWARD:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "GearToRewardOnMap");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.MAP_LEVEL_BUTTON_SELECTED:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "MapLevelButtonSelected");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.MAP_LEVEL_BUTTON_FIRED:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "MapLevelButtonFired");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.SALON_BUILDING_TAPPED:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "SalonBuildingTapped");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.LOW_FPS:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "LowFPS");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.CHAPTER_CHANGED:
			NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "ChapterChanged");
			break;
		// An unmapped type only logs a warning and registers nothing.
		default:
			Debug.LogWarning("Unknown GLOBAL_MAP_TRIGGER_TYPE: " + globalTriggerType.ToString());
			break;
		}
	}
	
	/// <summary>
	/// Removes the same name that RegisterSelf added for the current type.
	/// </summary>
	void UnregisterSelf() {
		switch (globalTriggerType) {
		case GLOBAL_MAP_TRIGGER_TYPE.MAP_TUTORIAL_STARTED:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "StartMapTutorial");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.NEW_GEAR_AVAILABLE:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "NewGearOnMap");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.GEAR_TO_REWARD:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "GearToRewardOnMap");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.MAP_LEVEL_BUTTON_SELECTED:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "MapLevelButtonSelected");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.MAP_LEVEL_BUTTON_FIRED:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "MapLevelButtonFired");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.SALON_BUILDING_TAPPED:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "SalonBuildingTapped");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.LOW_FPS:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "LowFPS");
			break;
		case GLOBAL_MAP_TRIGGER_TYPE.CHAPTER_CHANGED:
			NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "ChapterChanged");
			break;
		// Nothing was registered for unknown types, so nothing is removed here.
		default:
			break;
		}
	}
	
	void StartMapTutorial() {
		// Observers are registered per game object, so this check stops the trigger from launching
		// on a name that another trigger on the same object registered.
		if (globalTriggerType == GLOBAL_MAP_TRIGGER_TYPE.MAP_TUTORIAL_STARTED) {
			DoTrigger();
		}
	}
	
	void NewGearOnMap() {
		if (globalTriggerType == GLOBAL_MAP_TRIGGER_TYPE.NEW_GEAR_AVAILABLE) {
			DoTrigger();
		}
	}
	
	void GearToRewardOnMap() {
		if (globalTriggerType == GLOBAL_MAP_TRIGGER_TYPE.GEAR_TO_REWARD) {
			DoTrigger();
		}
	}
	
	void MapLevelButtonSelected() {
		if (globalTriggerType == GLOBAL_MAP_TRIGGER_TYPE.MAP_LEVEL_BUTTON_SELECTED) {
			DoTrigger();
		}
	}
	
	void MapLevelButtonFired() {
		if (globalTriggerType == GLOBAL_MAP_TRIGGER_TYPE.MAP_LEVEL_BUTTON_FIRED) {
			DoTrigger();
		}
	}
	
	void SalonBuildingTapped() {
		if (globalTriggerType == GLOBAL_MAP_TRIGGER_TYPE.SALON_BUILDING_TAPPED) {
			DoTrigger();
		}
	}
	
	void LowFPS() {
		// Fires only on the LowFPS notification; no frame rate is measured in this class.
		if (globalTriggerType == GLOBAL_MAP_TRIGGER_TYPE.LOW_FPS) {
			DoTrigger();
		}
	}
	
	void ChapterChanged() {
		if (globalTriggerType == GLOBAL_MAP_TRIGGER_TYPE.CHAPTER_CHANGED) {
			DoTrigger();
		}
	}
	
	/// <summary>
	/// Every matching handler launches the action through here.
	/// </summary>
	void DoTrigger() {
		action.Launch();
	}
}
