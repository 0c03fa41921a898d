/*
 * Runs one worker action at a time and swaps actions in order. A new action goes straight into an
 * empty slot; otherwise it is parked as next, the current action is asked to stop, and its stop
 * event installs the parked one. The behavior also remembers the request source behind the current
 * task, so a cancel gadget tap can forward a cancel request. When all goals are done, the worker
 * plays a short dance.
 */
using System.Collections;
using UnityEngine;

public abstract class WorkerBehavior : MonoBehaviour 
{
	Worker worker;
	
	public Worker Worker
	{
		get
		{ 
			return worker;
		}
		set
		{
			worker = value;
		}
	}
	
	protected LevelControl.ILevelControlRequestSource actualSource;
	
	IWorkerAction nextAction;
	IWorkerAction currentAction;
	
	public IWorkerAction CurrentAction
	{
		get
		{
			return currentAction;
		}
		private set
		{
			if (currentAction != null)
			{
				// Both handlers are removed here because ActionStopped is only added when a stop
				// is requested, and removing an absent handler does nothing.
				currentAction.ActionDone -= new WorkerActionHandler (ActionDone);
				currentAction.ActionStopped -= new WorkerActionHandler (ActionStopped);
			}

			currentAction = value;
			
			if (currentAction != null)
			{
				currentAction.Worker = this.Worker;
				currentAction.GraphWalker = this.Worker.Walker;
				currentAction.ActionDone += new WorkerActionHandler (ActionDone);
				// Perform runs last, after the done handler is attached, so an action that
				// finishes inside Perform still clears the slot.
				currentAction.Perform ();
			}
		}
	}
	
	
	
	public virtual void Init()
	{
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "AllGoalsDone");
	}

	void AllGoalsDone()
	{		
		StartCoroutine(HappyDance());
	}

	void Update()
	{
		if (CurrentAction != null)
		{
			CurrentAction.OnUpdate();
		}
	}
	
	public void SendToAction(LevelControl.ILevelControlRequestSource source)
	{
		actualSource = source;
		
		IWorkerAction action = Services.WorkerActions.CreateWorkerAction(source);
		
		// The source learns which worker took the task before that worker's action starts.
		source.WorkerAccepted(Worker);
		
		SetCurrentAction(action);
	}
	
	public void ClearAllActions(){
		SetCurrentAction(null);
	}
	
	protected void SetCurrentAction(IWorkerAction action)
	{
		// Any cancel gadget is removed whenever the action changes, including when it changes to
		// null.
		DespawnCancelWorkerGadget();
		
		if (CurrentAction == null)
		{
			CurrentAction = action;
		}
		else
		{
			nextAction = action;
			CurrentAction.ActionStopped += new WorkerActionHandler (ActionStopped);
			CurrentAction.Stop();
		}
	}
	
	private void ActionStopped()
	{
		CurrentAction = nextAction;
	}
	
	void ActionDone()
	{
		CurrentAction = null;
		// Clearing the source turns RequestCancel into a no-op until a new task is accepted.
		actualSource = null;
	}

	public abstract void IdleWaitAndGoHome(float delay);
	public abstract void GoHomeAndReward(ResourceContainer reward);
	

	
	Transform cancelWorkerGadget;
	
	public void CreateCancelWorkerGadget()
	{
		DespawnCancelWorkerGadget();
		
		// Any older gadget was despawned just above, so a worker carries at most one.
		cancelWorkerGadget = PoolManager.Pools["IngameMisc"].Spawn(ObjectManager.Prefabs.cancelWorkerGadget);
		cancelWorkerGadget.parent = transform;
		cancelWorkerGadget.localPosition = Vector3.zero;
		cancelWorkerGadget.localScale = Vector3.one;
		CancelWorkerGadget cancelScript = cancelWorkerGadget.GetComponent<CancelWorkerGadget>();
		cancelScript.Worker = this.Worker;
	}
	
	public void RequestCancel()
	{
		if (actualSource != null)
		{
			actualSource.RequestCancel(Worker);
			DespawnCancelWorkerGadget();
		}
	}
	
	void DespawnCancelWorkerGadget()
	{
		if (cancelWorkerGadget != null)
		{
			cancelWorkerGadget.parent = PoolManager.Pools["IngameMisc"].group;
			PoolManager.Pools["IngameMisc"].Despawn (cancelWorkerGadget);
			cancelWorkerGadget = null;
		}
	}
	
	public void CleanUp()
	{
		DespawnCancelWorkerGadget();
		// Assigns through the setter directly, which unhooks the action's events without calling
		// Stop on it, unlike ClearAllActions.
		CurrentAction = null;
	}
	
	IEnumerator HappyDance()
	{
		float rotateDuration = 0.3f;
		TweenRotation.Begin(worker.gameObject, rotateDuration, Quaternion.Euler(new Vector3(0f, 180f, 0f)));
		// Waits for the 0.3 s turn plus a random extra, 0.2 to 0.9 s in total, so dancing workers
		// start out of step.
		yield return new WaitForSeconds(rotateDuration+Random.Range(-0.1f, 0.6f));
		worker.Animate(WORKER_ANIMATION_TYPE.DANCE);
	}
}
