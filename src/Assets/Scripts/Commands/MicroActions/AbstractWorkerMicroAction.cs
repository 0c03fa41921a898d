/// <summary>
/// Abstract worker/dude microaction.
/// Get me abstracted, NOW!
/// </summary>
public abstract class AbstractWorkerMicroAction : IWorkerMicroAction
{
	protected string name = "AbstractName";

	/// <summary>
	/// Completion and stop are reported through these events. Raising them with no subscriber does
	/// nothing.
	/// </summary>
	public event WorkerMicroActionHandler	WorkerMicroActionDone;
	public event WorkerMicroActionHandler	WorkerMicroActionStopped;
	
	public string Name
	{
		get
		{
			return name;
		}
	}
	
	protected void TriggerWorkerMicroActionDone()
	{
		if (this.WorkerMicroActionDone != null)
		{
			this.WorkerMicroActionDone();
		}
	}

	protected void TriggerWorkerMicroActionStopped()
	{
		if (this.WorkerMicroActionStopped != null)
		{
			this.WorkerMicroActionStopped();
		}
	}
	
	/// <summary>
	/// Performs this microaction.
	/// This is the only method that needs to be overwritten.
	/// </summary>
	public abstract void Perform();
	
	/// <summary>
	/// The default reports stopped at once. Actions with running work override this to tear it down
	/// first.
	/// </summary>
	public virtual void Stop()
	{
		TriggerWorkerMicroActionStopped();
	}
	
	/// <summary>
	/// Empty by default; only actions that progress over time override it.
	/// </summary>
	public virtual void OnUpdate()
	{
	
	}
}
