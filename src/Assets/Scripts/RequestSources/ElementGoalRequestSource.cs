/*
 * Posts an ElementTaken notification from this object when its task completes.
 */
using UnityEngine;

public class ElementGoalRequestSource : MonoBehaviour {
	
	
	private void OnTaskDone()
	{
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "ElementTaken");
	}

}
