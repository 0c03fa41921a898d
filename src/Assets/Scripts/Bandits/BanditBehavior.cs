/*
 * The bandit version of the action runner. It holds one current action and replaces it directly
 * when the slot is empty, or otherwise after the current action reports that it stopped.
 * Subclasses decide what stealing, fleeing and fighting mean. They can also pause the running
 * action and keep it aside so it restarts later.
 */
using UnityEngine;

public abstract class BanditBehavior : MonoBehaviour 
{
	Bandit bandit;
	
	public Bandit Bandit
	{
		get
		{ 
			return bandit;
		}
		set
		{
			bandit = value;
		}
	}
	
	IBanditAction nextAction;
	IBanditAction currentAction;
	
	public IBanditAction CurrentAction
	{
		get
		{
			return currentAction;
		}
		private set
		{
			if (currentAction != null)
			{
				currentAction.ActionDone -= new WorkerActionHandler (ActionDone);
				currentAction.ActionStopped -= new WorkerActionHandler (ActionStopped);
			}

			currentAction = value;
			
			if (currentAction != null)
			{
				currentAction.Bandit = this.Bandit;
				currentAction.GraphWalker = this.Bandit.Walker;
				currentAction.ActionDone += new WorkerActionHandler (ActionDone);
				currentAction.Perform ();
			}
		}
	}
	
	void Update()
	{
		if (CurrentAction != null)
		{
			CurrentAction.OnUpdate();
		}
	}
	
	protected void SetCurrentAction(IBanditAction action)
	{
		if (CurrentAction == null)
		{
			CurrentAction = action;
		}
		else
		{
			nextAction = action;
			// The stop handler is attached only now, so ActionStopped fires the swap only for a
			// stop requested here.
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
	}
	
	public abstract void GoAndSteal();
	public abstract void FleeAway();
	public abstract void FightTroll(Worker troll, IMicroActionTask task);
	public virtual void Init(){}

	public virtual void OnFleeingStarted(){}
	public abstract void OnFled();
	public abstract void TimeStolen();
	
	
	bool paused = false;
	IBanditAction lastAction;
	
	protected bool Paused
	{
		get{return paused;}
		private set{paused = value;}
	}
	protected IBanditAction LastAction
	{
		get{return lastAction;}
		set{lastAction = value;}
	}
	
	// to be used by subclasses
	protected void PauseBanditAction()
	{
		// save the current action
		LastAction = CurrentAction;
		// stops it and removes it from memory asap
		SetCurrentAction(null);
		
		// Idle is shown at once, even if the action's stop completes later.
		Bandit.Animate(BANDIT_ANIMATION_TYPE.IDLE);
		
		Paused = true;
	}
	
	protected void UnpauseBanditAction()
	{
		// The saved action is restored only when the slot is empty. If the paused action has not
		// reported stopping yet, nothing restarts and LastAction is kept. A restored action goes
		// through the setter, so Perform runs on it again.
		if (CurrentAction == null)
		{
			// set last action to the current one
			SetCurrentAction(LastAction);
			// clear last action			
			LastAction = null;
		}
		
		Paused = false;
	}

}
