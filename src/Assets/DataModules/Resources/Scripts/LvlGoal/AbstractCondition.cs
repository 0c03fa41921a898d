/*
 * Base class for level goal conditions. Subclasses report whether their condition holds. The base
 * sends ConditionMet or ConditionBroken to this object's components only when that state actually
 * flips, and raises ConditionChanged on every update for status displays.
 */
using UnityEngine;

[RequireComponent(typeof(Goal))]
public abstract class AbstractCondition : MonoBehaviour {

	public delegate void ConditionDelegate();
	public event ConditionDelegate ConditionChanged;

	private bool conditionMet = false;

	protected void ConditionHolds() {
		if (!conditionMet) {
			conditionMet = true;
			SendMessage("ConditionMet");
		}
	}

	protected void ConditionDoesNotHold() {
		if (conditionMet) {
			conditionMet = false;
			SendMessage("ConditionBroken");
		}
	}

	protected void TriggerConditionChanged() {
		if (ConditionChanged != null) ConditionChanged();
	}

	public abstract string GetStatus();
}
