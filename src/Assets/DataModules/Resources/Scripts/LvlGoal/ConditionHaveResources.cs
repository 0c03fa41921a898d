/*
 * Tracks whether the stored amount of one resource type has reached conditionCount. While enabled,
 * it listens only to the change notification for its configured type and re-evaluates against the
 * current amount each time one arrives. The status reads the amount live.
 */
using UnityEngine;

public class ConditionHaveResources : AbstractCondition {

	public INGAME_RESOURCE_TYPE type;
	public int conditionCount = 100;

	void OnEnable() {
		// A type outside these four logs an error and subscribes to nothing, so this condition
		// never updates.
		switch (type) {
			case INGAME_RESOURCE_TYPE.FOOD:
				NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "FoodAmountChanged");
				break;
			case INGAME_RESOURCE_TYPE.WOOD:
				NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WoodAmountChanged");
				break;
			case INGAME_RESOURCE_TYPE.GOLD:
				NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "GoldAmountChanged");
				break;
			case INGAME_RESOURCE_TYPE.MANA:
				NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "ManaAmountChanged");
				break;
			default:
				Debug.LogError("Unknown INGAME_RESOURCE_TYPE: " + type);
				break;
		}
	}

	void OnDisable() {
		// Mirrors the OnEnable switch, so the same notification name is removed.
		switch (type) {
			case INGAME_RESOURCE_TYPE.FOOD:
				NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "FoodAmountChanged");
				break;
			case INGAME_RESOURCE_TYPE.WOOD:
				NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WoodAmountChanged");
				break;
			case INGAME_RESOURCE_TYPE.GOLD:
				NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "GoldAmountChanged");
				break;
			case INGAME_RESOURCE_TYPE.MANA:
				NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "ManaAmountChanged");
				break;
			default:
				Debug.LogError("Unknown INGAME_RESOURCE_TYPE: " + type);
				break;
		}
	}

	private void FoodAmountChanged(NotificationCenter.Notification n) {
		EvaluateCondition(ObjectManager.Resources.Food);
	}

	private void WoodAmountChanged(NotificationCenter.Notification n) {
		EvaluateCondition(ObjectManager.Resources.Wood);
	}

	private void GoldAmountChanged(NotificationCenter.Notification n) {
		EvaluateCondition(ObjectManager.Resources.Gold);
	}

	private void ManaAmountChanged(NotificationCenter.Notification n) {
		EvaluateCondition(ObjectManager.Resources.Mana);
	}

	private void EvaluateCondition(int resourceCount) {
		// Unlike the counting conditions, this can flip back. With a target of 100, wood at 120
		// holds, and spending down to 80 sends ConditionBroken.
		if (resourceCount >= conditionCount) {
			ConditionHolds();
		} else {
			ConditionDoesNotHold();
		}
		TriggerConditionChanged();
	}

	public override string GetStatus() {
		int resourceCount = ObjectManager.Resources.GetResource(type);
		string status = string.Empty;
		// Clamped, so 250 gold against a target of 100 shows 100/100.
		status += Mathf.Min(resourceCount, conditionCount) + "/" + conditionCount;
		return status;
	}
}
