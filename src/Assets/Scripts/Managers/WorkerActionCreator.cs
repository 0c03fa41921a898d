/*
 * Builds worker and bandit actions and registers itself for both roles in Services during Start,
 * so neither service is available before that. Worker actions take their duration and animation
 * from the WorkerActionParam components on this object, one per WORKER_ACTION_TYPE. These are
 * gathered lazily on first use, and a default component is added for any listed type that is
 * missing. A request source becomes either a hunt-and-fight action against its bandit or a
 * go-and-handle action at its vertex. Idle, go-home and bandit actions are passed straight to
 * their factory methods.
 */
using UnityEngine;

public class WorkerActionCreator:MonoBehaviour,IBanditActionService,IWorkerActionService {

	#region PARAMS
	/// <summary>
	/// Null until WorkerActionParams is first read; afterwards it holds every WorkerActionParam on
	/// this object, including those created by CheckParams.
	/// </summary>
	WorkerActionParam[] aParams;
	#endregion

	void Start () {
		Services.RegisterWorkerActions(this);
		Services.RegisterBanditActions(this);
	}

	#region WORKER ACTIONS
	public WorkerActionParam[] WorkerActionParams{
		get{
			if(aParams==null){
				CheckParams();
			}
			return aParams;
		}
	}
	/// <summary>
	/// Runs once. The array is read before the checks so ActionParamExists has something to search,
	/// and read again afterwards so the components added by AddComponent are included.
	/// </summary>
	void CheckParams() {
		aParams=this.GetComponents<WorkerActionParam>();
		CheckParam(WORKER_ACTION_TYPE.FETCH);
		
		CheckParam(WORKER_ACTION_TYPE.REMOVE_EASY);
		CheckParam(WORKER_ACTION_TYPE.REMOVE_MEDIUM);
		CheckParam(WORKER_ACTION_TYPE.REMOVE_HARD);
		
		CheckParam(WORKER_ACTION_TYPE.MINE_EASY);
		CheckParam(WORKER_ACTION_TYPE.MINE_MEDIUM);
		CheckParam(WORKER_ACTION_TYPE.MINE_HARD);
		
		CheckParam(WORKER_ACTION_TYPE.BUILD_EASY);
		CheckParam(WORKER_ACTION_TYPE.BUILD_MEDIUM);
		CheckParam(WORKER_ACTION_TYPE.BUILD_HARD);
		
		CheckParam(WORKER_ACTION_TYPE.HARVEST_EASY);
		CheckParam(WORKER_ACTION_TYPE.HARVEST_MEDIUM);
		CheckParam(WORKER_ACTION_TYPE.HARVEST_HARD);
		
		CheckParam(WORKER_ACTION_TYPE.HEAL_EASY);
		CheckParam(WORKER_ACTION_TYPE.HEAL_MEDIUM);
		CheckParam(WORKER_ACTION_TYPE.HEAL_HARD);
		
		CheckParam(WORKER_ACTION_TYPE.SPELL_CAST_EASY);
		CheckParam(WORKER_ACTION_TYPE.SPELL_CAST_MEDIUM);
		CheckParam(WORKER_ACTION_TYPE.SPELL_CAST_HARD);
		
		CheckParam(WORKER_ACTION_TYPE.FIGHT_EASY);
		CheckParam(WORKER_ACTION_TYPE.FIGHT_MEDIUM);
		CheckParam(WORKER_ACTION_TYPE.FIGHT_HARD);
		CheckParam(WORKER_ACTION_TYPE.LUMBER_EASY);
		CheckParam(WORKER_ACTION_TYPE.LUMBER_MEDIUM);
		CheckParam(WORKER_ACTION_TYPE.LUMBER_HARD);
		
		CheckParam(WORKER_ACTION_TYPE.MINE_WATER_EASY);
		CheckParam(WORKER_ACTION_TYPE.MINE_WATER_MEDIUM);
		CheckParam(WORKER_ACTION_TYPE.MINE_WATER_HARD);
		
		aParams=this.GetComponents<WorkerActionParam>();//reload in case any new param was made while checking
	}
	void CheckParam(WORKER_ACTION_TYPE actionType) {
		if(!ActionParamExists(actionType)){
			CreateActionParam(actionType);
			Debug.LogWarning("New WorkerActionParam was created for: "+actionType.ToString());
		}
	}
	bool ActionParamExists(WORKER_ACTION_TYPE type) {
		foreach(WorkerActionParam param in aParams){
			if(param.Type==type){
				return true;
			}
		}
		return false;
	}
	void CreateActionParam(WORKER_ACTION_TYPE type) {
		WorkerActionParam param=this.gameObject.AddComponent<WorkerActionParam>();
		param.Type=type;
	}
	
	/// <summary>
	/// Returns the first component of the type, so a second component with the same type is never
	/// used; null only for types CheckParams does not list.
	/// </summary>
	WorkerActionParam FindActionParams(WORKER_ACTION_TYPE actionType){
		foreach(WorkerActionParam param in WorkerActionParams){
			if(param.Type==actionType){
				return param;
			}
		}
		
		Debug.LogError("No WorkerActionParam was found for WORKER_ACTION_TYPE: "+actionType.ToString());
		return null;
	}
	
	
	#region IWorkerActionService implementation
	public float GetTimeToPerform(LevelControl.ILevelControlRequestSource source){
		WorkerActionParam param=FindActionParams(source.ActionType);
		// FindActionParams has already logged, so a missing type logs twice and yields a time of
		// 0.
		if(param==null){
			Debug.LogError("Unknown ActionType: "+source.ActionType.ToString());
			return 0;
		}
		return param.TimeToPerform;
	}
	public IWorkerAction CreateWorkerAction(LevelControl.ILevelControlRequestSource source){
		WorkerActionParam param=FindActionParams(source.ActionType);
		if(param==null){
			Debug.LogError("Unknown WORKER_ACTION_TYPE: "+source.ActionType.ToString());
			return null;
		}
		
		// Fightable sources target the bandit's GraphWalker; all other sources go to the request's
		// vertex with the configured animation.
		if(source.Fightable){
			GraphWalker walker=source.Bandit.GetComponent<GraphWalker>();
			return HuntAndFightWorkerAction.Create(source,walker,param.TimeToPerform);
		}else{		
			return GoHandleTaskAction.Create(source,source.Vertex,param.TimeToPerform,param.WorkerAnimationType);
		}
	}
	public IWorkerAction CreateIdleGoHomeAction (float delay, bool foreverNonIdle){
		// The same delay goes to both factories; the flag only picks which one is used.
		if(foreverNonIdle){
			return IdleWaitAndGoHomeAction.NonIdleForever(delay);
		}else{
			return IdleWaitAndGoHomeAction.FromIdleDelay(delay);
		}
	}
	public IWorkerAction CreateGoHomeAndRewardAction (ResourceContainer reward){
		return GoHomeAndRewardAction.FromReward(reward);
	}
	#endregion

	#region IBanditActionService implementation
	public IBanditAction CreateGoAndStealAction (float time){
		// The float is passed unchanged to FromStealAmount.
		return GoAndStealBanditAction.FromStealAmount(time);
	}
	public IBanditAction CreateFightAction (Transform targetTransform, IMicroActionTask task){
		return FightBanditAction.Create(targetTransform,task);
	}
	#endregion
	
	#endregion
}
