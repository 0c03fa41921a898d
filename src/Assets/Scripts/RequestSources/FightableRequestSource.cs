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
		System.Collections.Generic.IList<Worker> workers = RSource.GetWorkingWorkers();
		Worker worker =  workers[0];
		bandit.FightTroll(worker, RSource);
	}
	
	
	private void OnTaskDone()
	{
		if(RSource.Vertex.Blocking) {
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "DijkstraRequestDone");
			SendMessage("TryUnblockPath", SendMessageOptions.DontRequireReceiver);
		}else {
			bandit.FleeAway();
		}
		Fleeing = true;
		RSource.TriggerTaskFinished();
	}
	
	private void DijkstraRequestDone(NotificationCenter.Notification n)
	{
		bandit.FleeAway();
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "DijkstraRequestDone", true);
	}
	
}
