/// <summary>
/// Worker hand reward over micro action.
/// </summary>
public class WorkerHandRewardOverMicroAction : AbstractWorkerMicroAction
{
	private Worker worker;

	private WorkerHandRewardOverMicroAction()
	{
	}

	#region create

	/// <summary>
	/// Create the microaction for the specified worker.
	/// </summary>
	/// <param name="worker">Worker.</param>
	public static WorkerHandRewardOverMicroAction Create(Worker worker)
	{
		WorkerHandRewardOverMicroAction actualReward = new WorkerHandRewardOverMicroAction();
		actualReward.name = "WorkerHandRewardOverMicroAction";
		actualReward.worker = worker;
		return actualReward;
	}

	#endregion	
	
	#region MicroAction API

	/// <summary>
	/// Calls HandRewardOver and completes in the same call, so this step takes no time in the
	/// queue.
	/// </summary>
	public override void Perform()
	{
		worker.HandRewardOver();
		this.TriggerWorkerMicroActionDone();
	}

	#endregion
}
