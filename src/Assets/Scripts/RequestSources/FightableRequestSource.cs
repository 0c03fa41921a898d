/*
 * Links a fight request to its Bandit. When the task starts, the first working worker fights it.
 * On completion the bandit flees, once the path has been unblocked and recomputed if the vertex
 * was blocking.
 */
using UnityEngine;
using System.Collections;

public class FightableRequestSource : MonoBehaviour {
	
	public bool Fleeing {get;private set;}
	public Bandit bandit;
	
	private LevelControlRequestSource rSource;
	public LevelControlRequestSource RSource
	{
		get
		{
			if(rSource == null) {
				rSource = GetComponent<LevelControlRequestSource>();
			}
			return rSource;
		}
	}
	
	
	private void OnTaskStarted()
	{
		bandit.FightTroll(RSource.GetWorkingWorkers()[0], RSource);
	}
	
	
	private void OnTaskDone()
	{
		if(RSource.Vertex.Blocking) {
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "DijkstraRequestDone");
			SendMessage("TryUnblockPath", SendMessageOptions.DontRequireReceiver);
		}else {
			bandit.FleeAway();
		}
		// Fleeing makes the request non-interactive.
		Fleeing = true;
		RSource.TriggerTaskFinished();
	}
	
	private void DijkstraRequestDone(NotificationCenter.Notification n)
	{
		bandit.FleeAway();
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "DijkstraRequestDone", true);
	}
	
}
