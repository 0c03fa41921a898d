/// <summary>
/// Queues a worker's idle break. After a 0.1 second wait it shows the worker and sets its Idle
/// flag, or clears the flag for NonIdleForever. It then plays the idle animation and waits for the
/// delay, shifted randomly by up to 0.25 seconds either way. Finally it walks the worker back to
/// its home vertex and hides it.
/// </summary>
public class IdleWaitAndGoHomeAction : AbstractWorkerAction
{
	private float	delay;
	private bool	foreverNonIdle;

	#region Create

	private IdleWaitAndGoHomeAction()
	{
	}


	public static IdleWaitAndGoHomeAction FromIdleDelay(float delay)
	{
		return IdleWaitAndGoHomeAction.Create(delay, false);
	}


	public static IdleWaitAndGoHomeAction NonIdleForever(float delay)
	{
		return IdleWaitAndGoHomeAction.Create(delay, true);
	}

	private static IdleWaitAndGoHomeAction Create(float delay, bool foreverNonIdle)
	{
		IdleWaitAndGoHomeAction action = new IdleWaitAndGoHomeAction();
		action.delay = delay;
		action.foreverNonIdle = foreverNonIdle;
		return action;
	}

	#endregion

	/// <summary>
	/// Use the microactions here to fill the queue.
	/// </summary>
	protected override void FillQueue()
	{
		// add microactions 
		WaitWorkerMicroAction wait01	= WaitWorkerMicroAction.Time(0.1f);
		ShowHideWorkerMicroAction show	= ShowHideWorkerMicroAction.Show(this.Worker);
		IdleWorkerMicroAction idle	= IdleWorkerMicroAction.Idle(this.Worker);
		IdleWorkerMicroAction nonIdle	= IdleWorkerMicroAction.NonIdle(this.Worker);	
		
		WorkerAnimationMicroAction idleAnim			= WorkerAnimationMicroAction.FromAminationType(this.Worker, WORKER_ANIMATION_TYPE.IDLE);
		
		WaitWorkerMicroAction waitDelay		= WaitWorkerMicroAction.RandomTime(delay, 0.5f);
		WorkerAnimationMicroAction walkAnim			= WorkerAnimationMicroAction.FromAminationType(this.Worker, WORKER_ANIMATION_TYPE.WALK);
		// The start vertex is read when the walk begins rather than now, because the worker may
		// have moved before this step runs.
		WalkWorkerMicroAction walkHome					= WalkWorkerMicroAction.FromActualTo(this.GraphWalker, this.Worker.HomeVertex);
		ShowHideWorkerMicroAction hide				= ShowHideWorkerMicroAction.Hide(this.Worker);
		
		// add these to your queue:
		AddMicroAction(wait01);
		AddMicroAction(show);
		// This is the only place where NonIdleForever differs: the worker is marked non-idle
		// instead of idle for the whole break.
		if (foreverNonIdle)
		{
			AddMicroAction(nonIdle);
		}
		else
		{
			AddMicroAction(idle);
		}
		AddMicroAction(idleAnim);
		AddMicroAction(waitDelay);
		AddMicroAction(walkAnim);
		AddMicroAction(walkHome);
		AddMicroAction(hide);
	}

}
