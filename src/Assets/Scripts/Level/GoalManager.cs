/*
 * Collects the Goal components under this object and posts "AllGoalsDone" once every collected
 * goal reports Accomplished. Awake registers the scene-wide instance. Start gathers the goals,
 * subscribes to the goal notifications, marks itself initialized and posts
 * "GoalManagerInitialized", so listeners know Goals is filled.
 */
using UnityEngine;

public class GoalManager : MonoBehaviour {
	// SINGLETON
	private static GoalManager instance;
	public static GoalManager Instance {
		get {
			return instance;
		}
	}
	
	private bool initialized;
	public bool Initialized {
		get {
			return initialized;
		}
		private set {
			initialized = value;
		}
	}
	
	private Goal[] goals;
	public Goal[] Goals {
		get {
			return goals;
		}
	}
	
	void Awake () {
		if (instance == null) {
			instance = this;
			// Stays false until Start has gathered the goals; Goals is null before then.
			Initialized = false;
		} else {
			Debug.LogError("There can NOT be more than one GoalManager in the scene!");
		}
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	void Start () {
		goals = GetComponentsInChildren<Goal>();
		
		// Only logs when there are more than three goals; every goal is still kept and checked.
		if (goals.Length > 3) {
			Debug.LogError("Max number of goals per level is 3. You have: " + goals.Length + ". GUI displaying goals is probably not prepared for more goals.");
		}
		
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "GoalAccoplished");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "GoalReengaged");
		
		// Set before the notification is posted, so a listener that checks Initialized in its
		// handler already sees true.
		Initialized = true;
		NotificationCenter.DefaultCenter.PostNotification(
			NotificationCenter.Notification.Create(gameObject, "GoalManagerInitialized"));
	}
	
	void OnDisable () {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "GoalAccoplished");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "GoalReengaged");
	}
	
	private void GoalAccoplished (NotificationCenter.Notification n) {
		// Re-checks all goals on each accomplishment, so the last goal to finish, in any order,
		// triggers the post.
		if (AreAllGoalsAccomplished()) {
			SendAllGoalsDone();
		}
	}
	
	private void GoalReengaged (NotificationCenter.Notification n) {
	}
	
	/// <summary>
	/// An empty goal array returns true, so a level with no Goal children counts as done on the
	/// first accomplishment notification.
	/// </summary>
	private bool AreAllGoalsAccomplished () {
		foreach (Goal goal in goals) {
			if (!goal.Accomplished) {
				return false;
			}
		}
		
		return true;
	}
	
	public void SendAllGoalsDone () {
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "AllGoalsDone");
	}
}
