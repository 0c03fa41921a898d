/*
 * Wraps an AbstractCondition on the same object as a level goal with a localized description.
 * Awake subscribes to the condition's change event, which this class re-raises as GoalChanged, and
 * posts "GoalAwaken". ConditionMet and ConditionBroken set Accomplished, play a sound, post a
 * notification and raise GoalAccomplished or GoalReengaged, in that order.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{

	/// <summary>
	/// Localization key looked up by Description on first read.
	/// </summary>
	public string descriptionKey;

	private bool accomplished;

	private AbstractCondition condition;

	/// <summary>
	/// Cache for the localized text; while empty, each Description read retries the lookup.
	/// </summary>
	private string description = string.Empty;

	public delegate void GoalDelegate(Goal goal);

	public event GoalDelegate GoalChanged;

	public event GoalDelegate GoalAccomplished;

	public event GoalDelegate GoalReengaged;

	#region Properties

	public string Description
	{
		get
		{
			if (string.IsNullOrEmpty(description))
			{
				LanguageDataPool.Item item = Languages.Instance.GetLocalizedItem(descriptionKey);

				if (item == null)
				{
					// The marker text is cached, so the error is logged only once for a missing
					// key.
					description = "!!! " + descriptionKey;
					Debug.LogError("Goal description is not localized yet! - " + descriptionKey);
				}
				else
				{
					description = Languages.Instance.GetLocalizedValue(item);
				}
			}
			return description;
		}
	}

	public string Status
	{
		get
		{
			// Delegates to the condition without a null check, so it relies on Awake having found
			// an AbstractCondition.
			return condition.GetStatus();
		}
	}

	public bool Accomplished
	{
		get
		{
			return accomplished;
		}

		private set
		{
			accomplished = value;
		}
	}

	#endregion Properties

	#region MonoBehaviour

	private void Awake()
	{
		// Requires an AbstractCondition on this GameObject; without one the subscription below
		// throws.
		condition = GetComponent<AbstractCondition>();

		#region NOTIFCATION_CENTER CenterConditionChangedEvent event registration

		condition.ConditionChanged += ConditionChanged;
		#endregion

		#region NOTIFICATION_CENTER PostNotification

		// The goal's own GameObject is both sender and data, so listeners can find this Goal
		// component.
		NotificationCenter.DefaultCenter.PostNotification(this.gameObject, "GoalAwaken", this.gameObject);

		#endregion
	}

	#endregion MonoBehaviour

	private void ConditionChanged()
	{
		if (GoalChanged != null)
		{
			GoalChanged(this);
		}
	}

	private void TriggerGoalAccomplished()
	{
		if (GoalAccomplished != null)
		{
			GoalAccomplished(this);
		}
	}

	private void TriggerGoalReengaged()
	{
		if (GoalReengaged != null)
		{
			GoalReengaged(this);
		}
	}

	/// <summary>
	/// The notification is posted before GoalAccomplished fires, so global listeners hear first.
	/// </summary>
	private void ConditionMet()
	{
		Accomplished = true;
		AudioController.Play("GoalDone");

		#region NOTIFICATION_CENTER PostNotification
		// Sending notification of the concrete Goal completed
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "GoalAccoplished", gameObject);
		#endregion

		TriggerGoalAccomplished();
	}

	/// <summary>
	/// Mirrors ConditionMet: clears Accomplished, posts "GoalReengaged", then raises GoalReengaged.
	/// </summary>
	private void ConditionBroken()
	{
		Accomplished = false;
		AudioController.Play("GoalBroken");

		// Posting notification of the concrete Goal reengaged
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "GoalReengaged", gameObject);

		TriggerGoalReengaged();
	}
}
