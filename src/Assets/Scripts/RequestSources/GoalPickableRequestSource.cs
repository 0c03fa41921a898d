/*
 * Posts GoalPickableTaken with itself attached when its task is done, so observers can read its
 * type.
 */
using UnityEngine;

public class GoalPickableRequestSource : MonoBehaviour {
	
	public enum PickableType {ELEMENT, MAGIC_BERRIES}
	public PickableType type;
	
	private void OnTaskDone()
	{
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "GoalPickableTaken",this);
	}
	
}
