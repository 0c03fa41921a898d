/*
 * Routes worker operations to one of two RequestDispatcher instances, one for WORKER and one for
 * TROLL, chosen by the WORKER_TYPE of the source or worker. The requirement methods treat workers
 * as a resource. A request meets its worker requirement when its dispatcher can accept it, and
 * applying that requirement dispatches the request. Bulk clear and remove calls go to both
 * dispatchers.
 */
using UnityEngine;

public class WorkerManager:MonoBehaviour {

	public RequestDispatcher workerRequestDispatcher;
	public RequestDispatcher trollRequestDispatcher;

	#region REQUIRE/APPLY/REWARD
	public bool RequirementsMet(LevelControl.ILevelControlRequestSource source){
		// Checks worker availability only, through CanAcceptRequest, so a queuable dispatcher
		// always says yes.
		return GetRequestDispatcher(source.WorkerType).CanAcceptRequest(source);
	}
	public void ApplyRequirements(LevelControl.ILevelControlRequestSource source){
		GetRequestDispatcher(source.WorkerType).DispatchRequest(source);
	}
	public void ApplyReward(LevelControl.ILevelControlRequestSource source){
		Debug.LogWarning("Rewarding by workers is NOT supported!");
	}
	public int GetWorkerCount(WORKER_TYPE type){
		return GetRequestDispatcher(type).GetWorkerCount();
	}
	public int GetHiddenWorkersCount(WORKER_TYPE type){
		return GetRequestDispatcher(type).GetHiddenWorkersCount();
	}
	public bool CanDispatchRequestNow(LevelControl.ILevelControlRequestSource source){
		return GetRequestDispatcher(source.WorkerType).CanDispatchRequestNow(source);
	}
	#endregion
	
	public void ClearAllActionsOfAllWorkers(){
		workerRequestDispatcher.ClearActionsOfAllWorkers();
		trollRequestDispatcher.ClearActionsOfAllWorkers();
	}
	public void RemoveAllWorkers(){
		workerRequestDispatcher.RemoveAllWorkers();
		trollRequestDispatcher.RemoveAllWorkers();
	}
	public Worker AddWorkers(int count, WORKER_TYPE type){
		Worker last=GetRequestDispatcher(type).AddWorkers(count);
		// Posted once per call, after all count workers exist, even when count is zero.
		NotificationCenter.DefaultCenter.PostNotification (this.gameObject, "WorkersAdded");
		return last;
	}
	public void AddWorker(Worker worker) {
		GetRequestDispatcher(worker.Type).AddWorker(worker);
	}
	
	private RequestDispatcher GetRequestDispatcher(WORKER_TYPE type){
		switch(type){
		case WORKER_TYPE.WORKER:
			return workerRequestDispatcher;
		case WORKER_TYPE.TROLL:
			return trollRequestDispatcher;
		// ALL and NONE name no single dispatcher, so they, like unknown values, give null with an
		// error.
		case WORKER_TYPE.ALL:
			Debug.LogError("WORKER_TYPE.ALL is not possible!");
			return null;
		case WORKER_TYPE.NONE:
			Debug.LogError("WORKER_TYPE.NONE is not possible!");
			return null;
		default:
			Debug.LogError("Unknown WORKER_TYPE: "+type);
			return null;
		}
	}

	
	public void RemoveAllRequests(){
		workerRequestDispatcher.RemoveAllRequests();
		trollRequestDispatcher.RemoveAllRequests();
	}
}
