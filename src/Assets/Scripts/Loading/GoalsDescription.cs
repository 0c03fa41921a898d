/*
 * Builds a label that lists the goals' descriptions, one dash-prefixed line per GoalAwaken
 * notification, whose data is the goal's GameObject.
 */
using UnityEngine;

public class GoalsDescription : MonoBehaviour {
	
	private UILabel lbl;
	
	void Start () {
		lbl = GetComponent<UILabel>();
		
		lbl.text = string.Empty;
		
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "GoalAwaken");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "GoalAwaken");
	}
	void GoalAwaken(NotificationCenter.Notification n) {
		Goal goal = ((GameObject) n.Data).GetComponent<Goal>();
		lbl.text += "- " + goal.Description + "\n";
	}
}
