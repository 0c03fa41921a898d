/*
 * Central request component that the level control and workers talk to. It tracks worker planning,
 * acceptance and work through a sibling WorkerHandlerRequestSource. It announces task stages both
 * as C# events and as SendMessage calls, such as OnTaskStarted and OnTaskDone, which the
 * type-specific siblings handle. ResourceType selects which fightable, spell, lumberable,
 * buildable or minable sibling is consulted, and RefreshComponents adds or removes them to match.
 * On completion it pays rewards, sends the worker home, and then despawns or destroys the object
 * as the resource parameters for its type direct.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(WorkerHandlerRequestSource))]
public class LevelControlRequestSource : MonoBehaviour,LevelControl.ILevelControlRequestSource, IMicroActionTask
{
	[SerializeField]private GameObject model;
	[SerializeField]private GraphVertex vertex;
	[SerializeField]private bool requirements = true;
	[SerializeField]private bool reward;
	
	[SerializeField]private ResourceContainer requirementsContainer;
	[SerializeField]private ResourceContainer rewardContainer;
	
	[SerializeField]private WORKER_ACTION_TYPE actionType;
	[SerializeField]private RESOURCE_TYPE resourceType;
	
	[SerializeField]private WORKER_TYPE workerType = WORKER_TYPE.WORKER;
	
	[SerializeField]private FightableRequestSource fightableSource;
	[SerializeField]private SpellCastingRequestSource spellCastingSource;
	[SerializeField]private LumberableRequestSource lumberableSource;
	[SerializeField]private BuildableRequestSource buildableSource;
	[SerializeField]private MinableRequestSource minableSource;
	
	private WorkerHandlerRequestSource workerHandler;
	
	private ResourceParam param;
	
	private bool finished;
	
	[SerializeField]
	private Transform progressParent;
	
	public event TaskHandler TaskStarted; 
	public event TaskHandler TaskDone;
	public event TaskHandler TaskFinished;
	
	// Public propertys
	// # Model
	public GameObject Model
	{
		get {return model;}
		set {model=value;}
	}
	
	// # Vertex
	public GraphVertex Vertex
	{
		get {return vertex;}
		set 
		{
			vertex = value;
			// Changing the vertex moves where workers stand, so the handler recomputes its working
			// spot.
			WorkerHandler.RefreshWorkingSpot();
		}
	}

	// # Requirements
	public bool Requirements
	{
		get {return requirements;}
		set {requirements = value;}
	}

	// # Reward
	public bool Reward
	{
		get {return reward;}
		set {reward = value;}
	}

	// # RequirementsContainer
	public ResourceContainer RequirementsContainer
	{
		get {return requirementsContainer;}
		set {requirementsContainer = value;}
	}

	// # RewardContainer
	public ResourceContainer RewardContainer
	{
		get {return rewardContainer;}
		set {rewardContainer = value;}
	}

	// # ActionType
	public WORKER_ACTION_TYPE ActionType
	{
		get {return actionType;}
		set {actionType = value;}
	}

	// # ResourceType
	public RESOURCE_TYPE ResourceType
	{
		get {return resourceType;}
		set {resourceType = value;}
	}
	
	// # WorkerType
	public WORKER_TYPE WorkerType
	{
		get {return workerType;}
		set {workerType = value;}
	}

	public GameObject GameObject
	{
		get {return gameObject;}
	}

	public bool Finished
	{
		get {return finished;}
		private set {finished = value;}
	}

	public bool Valid
	{
		// Only a fightable request needs a bandit to be valid; every other type is valid.
		get { return !Fightable || Bandit != null;}
	}
	
	public bool Cancellable
	{
		get { return WorkerHandler.cancellable;}
	}
	
	public bool FullyTreated
	{
		get { return WorkerHandler.FullyTreated;}
	}
	
	public void WorkerPlanned()
	{
		WorkerHandler.WorkerPlanned();
		SendMessage ("OnWorkerPlanned", SendMessageOptions.DontRequireReceiver);
	}
	
	public void WorkerAccepted(Worker worker)
	{
		WorkerHandler.WorkerAccepted(worker);
		SendMessage("OnWorkerAccepted", SendMessageOptions.DontRequireReceiver);
	}
	
	public int WorkingWorkerCount
	{
		get {return WorkerHandler.WorkingWorkerCount;}
	}
	
	public int AcceptedWorkerCount
	{
		get {return  WorkerHandler.AcceptedWorkerCount;}
	}
	
	public IList<Worker> GetWorkingWorkers()
	{
		return WorkerHandler.GetWorkingWorkers();
	}
	
	// # Fightable
	public bool Fightable
	{
		get {return ResourceType == RESOURCE_TYPE.FIGHTABLE_ITEM;}
	}
	
	/// <summary>
	/// The per-type queries return a fixed default when the type doesn't match, so a sibling source
	/// is read only for its own type.
	/// </summary>
	public bool IsFleeing
	{
		get {return Fightable ? fightableSource.Fleeing : false;}
	}
	
	public Bandit Bandit
	{
		get {return Fightable ? fightableSource.bandit : null;}
	}
	
	// # SpellCasting
	public bool SpellCasting
	{
		get {return ResourceType == RESOURCE_TYPE.SPELL_CASTING_ITEM;}
	}
	
	public bool IsSpellActive
	{
		get { return SpellCasting ? spellCastingSource.IsSpellActive : false;}
	}

	// # Lumberable
	public bool Lumberable
	{
		get {return ResourceType == RESOURCE_TYPE.LUMBERABLE_ITEM;}
	}
	
	public bool CanBeLumbered
	{
		get {return Lumberable ? lumberableSource.CanBeLumbered : false;}
	}

	public bool Buildable
	{
		get {return ResourceType == RESOURCE_TYPE.BUILDABLE_ITEM;}
	}

	public bool CanBuildMore
	{
		get {return Buildable ? buildableSource.CanBuildMore() : false;}
	}

	public bool MinedOut
	{
		// Non-minable requests report mined out as true; IsInteractive reads this only together
		// with Minable.
		get {return Minable ? minableSource.MinedOut : true;}
	}
	
	public bool Minable
	{
		get {return ResourceType == RESOURCE_TYPE.MINABLE_ITEM;}
	}

	private WorkerHandlerRequestSource WorkerHandler
	{
		get {
			if(workerHandler == null) {
				workerHandler = GetComponent<WorkerHandlerRequestSource>();
			}
			return workerHandler;
		}
	}
	
	private ResourceParam Param
	{
		get {
			// Looked up once for ResourceType and kept; a later ResourceType change doesn't fetch
			// it again.
			if(param == null) {
				param = ObjectManager.Resources.GetResourceParamsOfType(ResourceType);
			}
			return param;
		}
	}


	private void Start () {
		OnSpawned();
	}
	
	/// <summary>
	/// Each Refresh step adds the sibling its type or flag calls for and destroys it otherwise, so
	/// each field holds a source only for the current ResourceType.
	/// </summary>
	public void RefreshComponents()
	{
		RefreshMinable();
		RefreshBuildable();
		RefreshLumberable();
		RefreshSpellCasting();
		RefreshFightable();
		RefreshResourceContainers();
	}

	private void RefreshMinable()
	{
		if(Minable && minableSource == null) {
			minableSource = gameObject.AddComponent<MinableRequestSource>();
		} 

		if(!Minable && minableSource != null) {
			DestroyImmediate(minableSource, true);
			minableSource = null;
		}
	}
	
	private void RefreshBuildable()
	{
		if(Buildable && buildableSource == null) {
			buildableSource = gameObject.AddComponent<BuildableRequestSource>();
		} 

		if(!Buildable && buildableSource != null) {
			DestroyImmediate(buildableSource, true);
			buildableSource = null;
		}
	}

	private void RefreshLumberable()
	{
		if(Lumberable && lumberableSource == null) {
			lumberableSource = gameObject.AddComponent<LumberableRequestSource>();
		} 

		if(!Lumberable && lumberableSource != null) {
			DestroyImmediate(lumberableSource, true);
			lumberableSource = null;
		}
	}
	
	private void RefreshSpellCasting()
	{
		if(SpellCasting && spellCastingSource == null) {
			spellCastingSource = gameObject.AddComponent<SpellCastingRequestSource>();
		} 

		if(!SpellCasting && spellCastingSource != null) {
			DestroyImmediate(spellCastingSource, true);
			spellCastingSource = null;
		}
	}

	private void RefreshFightable()
	{
		if(Fightable && fightableSource == null) {
			fightableSource = gameObject.AddComponent<FightableRequestSource>();
		} 

		if(!Fightable && fightableSource != null) {
			DestroyImmediate(fightableSource, true);
			fightableSource = null;
		}


	}
	
	private void RefreshResourceContainers()
	{
		//Requirements
		if(Requirements && RequirementsContainer == null) {
			RequirementsContainer = gameObject.AddComponent<ResourceContainer>();
			RequirementsContainer.ResourceType = ResourceContainer.RESOURCE_CONTAINER_TYPE.REQUIREMENT;
			RequirementsContainer.Food = 2;
			RequirementsContainer.Wood = 0;
			RequirementsContainer.Gold = 0;
			RequirementsContainer.Workers = 1;
		} 

		if(!Requirements && RequirementsContainer != null) {
			DestroyImmediate(RequirementsContainer, true);
			RequirementsContainer = null;
		}
		
		//Reward
		if(Reward && RewardContainer == null) {
			RewardContainer = gameObject.AddComponent<ResourceContainer>();
			RewardContainer.ResourceType = ResourceContainer.RESOURCE_CONTAINER_TYPE.REWARD;
			RewardContainer.Food = 0;
			RewardContainer.Wood = 2;
			RewardContainer.Gold = 0;
			RewardContainer.Workers = 0;
		} 

		if(!Reward && RewardContainer != null) {
			DestroyImmediate(RewardContainer, true);
			RewardContainer = null;
		}
		
		// Re-stamps the container roles for existing containers too, so one assigned in the
		// inspector still gets the right type.
		if(Requirements) {
			RequirementsContainer.ResourceType = ResourceContainer.RESOURCE_CONTAINER_TYPE.REQUIREMENT;
		}
		
		if(Reward) {
			RewardContainer.ResourceType = ResourceContainer.RESOURCE_CONTAINER_TYPE.REWARD;
		}
	}

	/// <summary>
	/// Siblings also reach this through SendMessage. It clears blocking once and asks the graph to
	/// recompute paths; FightableRequestSource then waits on DijkstraRequestDone.
	/// </summary>
	private void TryUnblockPath()
	{
		if (Vertex != null && Vertex.Blocking) {
			Vertex.Blocking = false;
			if (Vertex.Graph != null) {
				Vertex.Graph.RequestDijkstra();
			}
		}
	}

	// Public methods
	//#### Task Execution
	public bool WaitOnMe()
	{
		// Only buildable requests ask to be waited on.
		return Buildable;
	}

	public void TriggerTaskFinished()
	{
		// A buildable with levels left isn't finished. At level 2 of 3, CanBuildMore is true, so
		// Finished stays false and the request stays interactive.
		Finished = !Buildable || CanBuildMore==false;
		if (TaskFinished != null) {
			TaskFinished();
		}
	}
    public void MicroActionTaskStarted(Worker worker)
    {
		if(Cancellable) {
			worker.CreateCancelWorkerGadget();
		}
		
       	// The worker is registered with the handler before OnTaskStarted goes out, so handlers
       	// such as BuildableRequestSource, which reads WorkingWorkerCount, run after that
       	// registration.
       	WorkerHandler.WorkerStartedWork(worker);
		SendMessage ("OnTaskStarted",SendMessageOptions.DontRequireReceiver);
		if (TaskStarted != null) {
			TaskStarted();
		}
    }
    
 	public void MicroActionTaskDone(Worker worker)
	{
		if(worker != null) {
			// With RewardOnDone, the reward is paid here at the request; otherwise a rewarding
			// request pays when the worker gets home.
			if(Param.RewardOnDone) {
				if(Reward) {ObjectManager.LevelControl.Reward(RewardContainer, transform);}
				worker.IdleWaitAndGoHome(3.0f);
			}else if(Reward) {
				worker.GoHomeAndReward(RewardContainer);
			}else {
				worker.IdleWaitAndGoHome(3.0f);
			}

			// Siblings get OnTaskDone before the TaskDone event and before any despawn or destroy,
			// so they still see the live object.
			SendMessage ("OnTaskDone",SendMessageOptions.DontRequireReceiver);
			if (TaskDone != null) {
				TaskDone();
			}
			
			if(Param.DespawnOnDone) {
				if(PoolManager.Pools[Param.DespawnPoolName].IsSpawned(transform)) {
					PoolManager.Pools[Param.DespawnPoolName].Despawn(transform);
				}
			}else if (Param.DestroyOnDone) {
				// Destroy takes effect at the end of the frame, so OnDespawned can still unblock
				// the path and post its notification here.
				Destroy(gameObject);
				OnDespawned();
			}
		}
		// A null worker only broadcasts OnTaskDone: no reward, no TaskDone event and no despawn.
		if(worker == null ) {
			SendMessage ("OnTaskDone",SendMessageOptions.DontRequireReceiver);
		}
	}
    
    public void MicroActionTaskNearlyDone(Worker worker)
    {
		// With the nearly-done feature on, the path opens before the task fully completes.
		if(ObjectManager.LevelManager.useNearlyDoneTaskFeature) {
			TryUnblockPath();
		}
    }
	
	public Transform Trans
	{
		get {return transform;}
	}
	
	public Transform ProgressParent
	{
		get 
		{
			// Falls back to this object's transform when no progress parent is set.
			if(progressParent == null ) {
				progressParent = transform;
			}
			return progressParent;
		}
		set 
		{ progressParent = value;}
	}

	//#### Pooling
	private void OnSpawned()
	{
		// Resets state only once content has loaded; before that the call does nothing.
		if(ContentLoader.Instance != null && ContentLoader.Instance.ContentLoaded) {
			Finished = false;
			WorkerHandler.NonTreated(true);
		}
	}
	
	private void OnDespawned()
	{
		if(ContentLoader.Instance != null && ContentLoader.Instance.ContentLoaded) {
			TryUnblockPath();
			NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "LevelControlRequestSourceHidden", gameObject));
			WorkerHandler.NonTreated(false);
		}
	}
	
	
	//#### Cancel
	public void CancelRequestSource()
	{
		WorkerHandler.CancelRequestSource();
	}
	
	public void RequestCancel(Worker worker)
	{
		if(Cancellable) {
			WorkerHandler.CancelWorker(worker);
			// The refund happens only for cancellable requests, after the worker is removed.
			ObjectManager.LevelControl.RefundRequest(this);
		}
	}
	
	
	
	
	//#### Interactable
	public bool IsInteractive()
	{
		
		// Checked in order; any one disqualifying state returns false, for example a buildable at
		// maxLevel or a minable that is mined out.
		if(FullyTreated) {
			return false;
		}
		
		if(Finished) {
			return false;
		}
		
		if(Minable && MinedOut) {
			return false;
		}
		
		if(Buildable && CanBuildMore == false) {
			return false;
		}
		
		if(Lumberable && CanBeLumbered == false) {
			return false;
		}
		
		if(SpellCasting && IsSpellActive) {
			return false;
		}
		
		if(Fightable && IsFleeing){
			return false;
		}
		
		return true;
	}
	
	public bool IsToolTipInteractive()
	{
		// A gradual requirement with amount still left keeps the tooltip active even when the
		// request itself isn't interactive.
		GradualResourceRequirements gradRes = GetComponent<GradualResourceRequirements>();
		if(gradRes!=null && gradRes.RemainingAmount>0) {
			return true;
		}
		return IsInteractive();
	}

}
