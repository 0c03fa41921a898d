/*
 * Finishes the tutorial step on a salon view change selected by flags: OnShow observes enter and
 * exit notifications for the left, right and neutral views, and each handler finishes only when
 * both its view flag and its enter or exit flag are set. ConditionMet removes all six observers
 * before finishing, so later view changes have no effect.
 */
using UnityEngine;

public class SalonViewFinishCondition : AbstractTutorialFinishCondition 
{
	/// <summary>
	/// Flags combine per view and direction, e.g. checkLeftView with checkViewExit finishes on
	/// leaving the left view, while entering it or leaving the right view is ignored; with no view
	/// flag or no direction flag set, the step never finishes.
	/// </summary>
	public bool checkLeftView;
	public bool checkRightView;
	public bool checkNeutralView;

	public bool checkViewEnter;
	public bool checkViewExit;

	public void OnShow()
	{
		Register();
	}

	private void ConditionMet()
	{
		Unregister();
		TriggerConditionFinished();
	}

	private void Register()
	{
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "OnLeftViewEnter");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "OnLeftViewExit");

		NotificationCenter.DefaultCenter.AddObserver(gameObject, "OnRightViewEnter");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "OnRightViewExit");

		NotificationCenter.DefaultCenter.AddObserver(gameObject, "OnNeutralViewEnter");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "OnNeutralViewExit");
	}

	private void Unregister()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "OnLeftViewEnter", keepAsLast: true);
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "OnLeftViewExit", keepAsLast: true);

		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "OnRightViewEnter", keepAsLast: true);
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "OnRightViewExit", keepAsLast: true);

		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "OnNeutralViewEnter", keepAsLast: true);
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "OnNeutralViewExit", keepAsLast: true);
	}

	private void OnLeftViewEnter()
	{
		if (checkLeftView && checkViewEnter)
		{
			ConditionMet();
		}
	}
	
	private void OnLeftViewExit()
	{
		if (checkLeftView && checkViewExit)
		{
			ConditionMet();
		}
	}
	
	private void OnRightViewEnter()
	{
		if (checkRightView && checkViewEnter)
		{
			ConditionMet();
		}
	}
	
	private void OnRightViewExit()
	{
		if (checkRightView && checkViewExit)
		{
			ConditionMet();
		}
	}
	
	private void OnNeutralViewEnter()
	{
		if (checkNeutralView && checkViewEnter)
		{
			ConditionMet();
		}
	}
	
	private void OnNeutralViewExit()
	{
		if (checkNeutralView && checkViewExit)
		{
			ConditionMet();
		}
	}
}
