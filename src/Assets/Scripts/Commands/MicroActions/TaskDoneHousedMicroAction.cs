/// <summary>
/// Task done housed micro action.
/// </summary>
public class TaskDoneHousedMicroAction : AbstractWorkerMicroAction
{
	private IMicroActionTask			task;
	private Worker						worker;
	private bool						started;
	private bool						done;
	private bool						housed;
		
	#region create

	private TaskDoneHousedMicroAction()
	{
	}
	
	/// <summary>
	/// Started and Done each set one flag, so Perform tells the task either that the worker's work
	/// on it began or that it ended.
	/// </summary>
	public static TaskDoneHousedMicroAction Started(IMicroActionTask task, Worker worker)
	{
		return TaskDoneHousedMicroAction.Create(task, worker, true, false);
	}

	public static TaskDoneHousedMicroAction Done(IMicroActionTask task, Worker worker)
	{
		return TaskDoneHousedMicroAction.Create(task, worker, false, true);
	}

	private static TaskDoneHousedMicroAction Create(IMicroActionTask task, Worker worker, bool started, bool done)
	{
		TaskDoneHousedMicroAction action	= new TaskDoneHousedMicroAction();
		action.name							= "TaskDoneHousedMicroAction";
		action.task							= task;
		action.worker						= worker;
		action.started						= started;
		action.done							= done;		
		return action;
	}

	#endregion
			
	/**
	 * 
	 * Methods AbstractWorkerMicroAction
	 * 
	 */
	public override void Perform()
	{
		// The flags are tested separately and in this order, so a started notification would come
		// before a done one; the factories never set both. Done is raised right afterwards,
		// whichever callback ran.
		if (started)
		{
			task.MicroActionTaskStarted(worker);
		}
		if (done)
		{
			task.MicroActionTaskDone(worker);
		}
		
		TriggerWorkerMicroActionDone();
	}
}
