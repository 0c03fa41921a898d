/// <summary>
/// Worker animation micro action. Gets the animation from the worker.
/// </summary>
public class WorkerAnimationMicroAction : AbstractWorkerMicroAction
{
	private Worker					worker;
	private WORKER_ANIMATION_TYPE	animationType;

	private WorkerAnimationMicroAction()
	{
	}

	#region create

	/// <summary>
	/// Creates the a worker animation microaction from animation type.
	/// </summary>
	/// <param name="worker">Worker.</param>
	/// <param name="animationType">Animation type.</param>
	public static WorkerAnimationMicroAction FromAminationType(Worker worker, WORKER_ANIMATION_TYPE animationType)
	{
		WorkerAnimationMicroAction wama = new WorkerAnimationMicroAction();
		wama.name = "WorkerAnimationMicroAction";
		wama.worker = worker;
		wama.animationType = animationType;
		return wama;
	}

	#endregion
	
	#region MicroAction API

	/// <summary>
	/// Starts the worker animation and reports done immediately, without waiting for the clip to
	/// end.
	/// </summary>
	public override void Perform()
	{
		worker.Animate(this.animationType);
		TriggerWorkerMicroActionDone();
	}

	#endregion
}
