/// <summary>
/// Micro action that makes a worker idle or non idle.
/// </summary>
public class IdleWorkerMicroAction : AbstractWorkerMicroAction
{
	private Worker	worker;
	private bool	makeIdle;

	private IdleWorkerMicroAction()
	{
	}

	/// <summary>
	/// Idle and NonIdle differ only in the value later written to Worker.Idle; the worker is
	/// captured now but changed only when Perform runs.
	/// </summary>
	public static IdleWorkerMicroAction Idle(Worker worker)
	{
		return IdleWorkerMicroAction.MakeIdle(worker, true);
	}

	public static IdleWorkerMicroAction NonIdle(Worker worker)
	{
		return IdleWorkerMicroAction.MakeIdle(worker, false);
	}

	private static IdleWorkerMicroAction MakeIdle(Worker worker, bool makeIdle)
	{
		IdleWorkerMicroAction action	= new IdleWorkerMicroAction();
		action.name						= "IdleWorkerMicroAction";
		action.worker					= worker;
		action.makeIdle					= makeIdle;
		return action;
	}


	/// <summary>
	/// Sets the flag and reports done at once, so this microaction takes no time.
	/// </summary>
	public override void Perform()
	{
		this.worker.Idle = this.makeIdle;
		TriggerWorkerMicroActionDone();
	}

}
