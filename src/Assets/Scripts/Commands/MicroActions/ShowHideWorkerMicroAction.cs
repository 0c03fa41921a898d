/// <summary>
/// Show hide worker microaction.
/// </summary>
public class ShowHideWorkerMicroAction : AbstractWorkerMicroAction
{
	private Worker	worker;
	private bool	show;

	private ShowHideWorkerMicroAction()
	{
	}

	/// <summary>
	/// Show and Hide build the same action with opposite flags; the worker is not touched until
	/// Perform runs.
	/// </summary>
	public static ShowHideWorkerMicroAction Show(Worker worker)
	{
		return ShowHideWorkerMicroAction.MakeShown(worker, true);
	}

	public static ShowHideWorkerMicroAction Hide(Worker worker)
	{
		return ShowHideWorkerMicroAction.MakeShown(worker, false);
	}

	private static ShowHideWorkerMicroAction MakeShown(Worker worker, bool makeShown)
	{
		ShowHideWorkerMicroAction action	= new ShowHideWorkerMicroAction();
		action.name							= "ShowHideWorkerMicroAction";
		action.worker						= worker;
		action.show							= makeShown;
		return action;
	}

	/// <summary>
	/// Calls exactly one of Worker.Show or Worker.Hide, then reports done in the same call, so done
	/// never waits for a visual change to finish.
	/// </summary>
	public override void Perform()
	{
		if (show)
		{
			worker.Show();
		}
		else
		{
			worker.Hide();
		}
		TriggerWorkerMicroActionDone();
	}
}
