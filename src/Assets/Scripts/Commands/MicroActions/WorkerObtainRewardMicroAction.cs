/// <summary>
/// Worker reward micro action, used to make the worker obtain an reward.
/// </summary>
public class WorkerObtainRewardMicroAction : AbstractWorkerMicroAction
{
	private Worker				worker;
	private ResourceContainer	reward;

	private WorkerObtainRewardMicroAction()
	{
	}

	#region create

	/// <summary>
	/// Create the specified worker and reward.
	/// </summary>
	/// <param name="worker">Worker.</param>
	/// <param name="reward">Reward.</param>
	public static WorkerObtainRewardMicroAction FromReward(Worker worker, ResourceContainer reward)
	{
		WorkerObtainRewardMicroAction action = new WorkerObtainRewardMicroAction();
		action.name = "WorkerObtainRewardMicroAction";
		action.worker = worker;
		action.reward = reward;
		return action;
	}

	#endregion	
	
	#region MicroAction API

	/// <summary>
	/// Passes the container given at creation unchanged; done is reported right after ObtainReward
	/// returns.
	/// </summary>
	public override void Perform()
	{
		worker.ObtainReward(this.reward);
		TriggerWorkerMicroActionDone();
	}

	#endregion
}
