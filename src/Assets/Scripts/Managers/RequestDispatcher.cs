/*
 * Holds the workers of one WORKER_TYPE and hands level requests to the idle worker closest to each
 * request's vertex. A request either goes straight to a worker or, when requestsQueuable is set,
 * waits in a FIFO queue. The queue is drained one request per attempt. An attempt runs on each
 * enqueue, and again 0.1 seconds after any "WorkerIdle" notification for a worker of this type.
 * Distances are read from the DijkstraInfo component on the vertex each worker currently stands
 * on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RequestDispatcher:MonoBehaviour {

	public WORKER_TYPE workerType;
	public bool requestsQueuable;

	private List<Worker> workers=new List<Worker>();
	/// <summary>
	/// Pending requests, filled only when requestsQueuable is true; entries that became finished or
	/// invalid while waiting are dropped when dequeued.
	/// </summary>
	private Queue<LevelControl.ILevelControlRequestSource> requests=new Queue<LevelControl.ILevelControlRequestSource>();

	#region UNITY METHODS
	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "WorkerIdle");
	}
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "WorkerIdle");
	}
	#endregion
	
	public int GetWorkerCount(){
		return workers.Count;
	}
	public Worker AddWorkers(int count){
		Worker last=null;
		for(int i=0;i<count;i++){
			last=Services.WorkerCreator.CreateWorker(workerType);
			this.AddWorker(last);
			// Each new worker starts hidden; the last one created is returned, or null when count
			// is zero or less.
			last.Hide();
		}
		return last;
	}
	public void AddWorker(Worker worker){
		workers.Add(worker);
	}
	public void RemoveAllWorkers(){
		foreach(Worker worker in workers){
			Services.WorkerCreator.DisposeWorker(worker);
		}
		workers.Clear();
	}
	
	/// <summary>
	/// Picks the idle worker with the smallest precomputed path distance to target; ties keep the
	/// earlier worker in the list, and null comes back when no worker is idle or every distance is
	/// float.MaxValue.
	/// </summary>
	private Worker FindClosestIdleWorker(GraphVertex target){
		float minDist=float.MaxValue;
		Worker closestWorker=null;
		foreach(Worker worker in workers){
			if(worker.Idle){
				DijkstraInfo info=worker.Walker.ActualVertex.GetComponent<DijkstraInfo>();
				DijkstraInfo.DijkstraNode node=info.GetDijkstraNodeForVertex(target);
				
				if(node.Distance<minDist){
					minDist=node.Distance;
					closestWorker=worker;
				}
			}
		}
		return closestWorker;
	}
	private int GetIdleWorkersCount(){
		int count=0;
		foreach(Worker worker in workers){
			if(worker.Idle){
				count++;
			}
		}
		return count;
	}
	public int GetHiddenWorkersCount(){
		int count=0;
		foreach(Worker worker in workers){
			if(worker.Hidden){
				count++;
			}
		}
		return count;
	}
	public bool CanDispatchRequestNow(LevelControl.ILevelControlRequestSource source){
		if(!source.Requirements){
			return true;
		}
		// Only the idle worker count is checked here, never resources.
		return GetIdleWorkersCount()>=source.RequirementsContainer.Workers;
	}
	public bool CanAcceptRequest(LevelControl.ILevelControlRequestSource source){
		if(!source.Requirements){
			return true;
		}
		// A queuable dispatcher accepts any request, since the request can wait in the queue until
		// a worker is idle.
		if(requestsQueuable){
			return true;
		}
		return GetIdleWorkersCount()>=source.RequirementsContainer.Workers;
	}
	public void DispatchRequest(LevelControl.ILevelControlRequestSource request){//finalized in WorkerManager.ApplyRequirements
		int count=0;
		if(!request.Requirements){
			return;
		}
		count=request.RequirementsContainer.Workers;
		// Requests needing two or more workers are refused with an error and never queued; a count
		// of zero passes on.
		if(count>1){
			Debug.LogError("Requirement for more than 1 worker is NOT supported! If you need it, ask for it.");
			return;
		}
		
		if(requestsQueuable){
			requests.Enqueue(request);
			TryDispatchNextRequest();
		}else{
			// Without queuing, a request that arrives while no worker is idle is neither sent nor
			// stored.
			if(GetIdleWorkersCount()>0){
				FindClosestIdleWorker(request.Vertex).SendToAction(request);
			}
		}
	}
	private void WorkerIdle(NotificationCenter.Notification notification){
		Worker worker=notification.Data as Worker; 
		// Workers of the other type post the same notification, so only a matching type triggers a
		// retry.
		if(worker.Type==workerType){
			StartCoroutine(TryDispatchNextRequestCoroutine());
		}
	}
	private IEnumerator TryDispatchNextRequestCoroutine(){
		yield return new WaitForSeconds(0.1f);
		TryDispatchNextRequest();
	}
	private void TryDispatchNextRequest(){
		// Takes at most one live request per call, so each enqueue or idle notification dispatches
		// no more than one.
		if(GetIdleWorkersCount()>0 && requests.Count>0){
			LevelControl.ILevelControlRequestSource toDispatch=requests.Dequeue();
			
			if(toDispatch.Finished || !toDispatch.Valid){//if a request is finished/no more valid(Interruptor switched back or something like that), don't dispatch it, try the next one
				// Recursion goes one level deeper for each skipped entry until a live request is
				// found or the queue is empty.
				TryDispatchNextRequest();
			}else{	
				Worker closestWorker=FindClosestIdleWorker(toDispatch.Vertex);
				if(closestWorker!=null){
					closestWorker.SendToAction(toDispatch);
				}else{
					Debug.LogWarning("Closest worker is null. UNBELIEVABLE!");
				}
			}
		}
	}
	public void ClearActionsOfAllWorkers(){
		foreach(Worker worker in workers){
			worker.ClearAllActions();
		}
	}
	public void RemoveAllRequests(){
		requests.Clear();
	}
}
