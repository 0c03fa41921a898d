/// <summary>
/// Wait for task micro action. Waits for the task to be finished.
/// </summary>
public class WaitForTaskMicroAction : AbstractWorkerMicroAction
{
	private IMicroActionTask task;

	private WaitForTaskMicroAction()
	{
	}

	public static WaitForTaskMicroAction Create(IMicroActionTask task)
	{
		WaitForTaskMicroAction wait = new WaitForTaskMicroAction();
		wait.name = "WaitForTaskMicroAction";
		wait.task = task;
		return wait;
	}

	/// <summary>
	/// Only subscribes, so the action keeps running until the task raises TaskFinished; there is no
	/// timeout.
	/// </summary>
	public override void Perform()
	{
		task.TaskFinished += TaskFinished;
	}

	public override void Stop()
	{
		task.TaskFinished -= TaskFinished;
		TriggerWorkerMicroActionStopped();
	}
	
	/// <summary>
	/// Unsubscribes before reporting done, so a later TaskFinished from the same task cannot finish
	/// this action a second time.
	/// </summary>
	private void TaskFinished()
	{
		task.TaskFinished -= TaskFinished;
		TriggerWorkerMicroActionDone();
	}

	public override void OnUpdate()
	{
	}
}
