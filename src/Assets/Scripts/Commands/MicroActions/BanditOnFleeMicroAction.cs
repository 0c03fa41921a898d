/// <summary>
/// Handles the bandit fleeing, calling bandits OnFleeingStarted() and OnFled() methods.
/// </summary>
public class BanditOnFleeMicroAction : AbstractWorkerMicroAction
{
	private Bandit	bandit;
	private bool	startFleeing;
	private bool	fled;

	private BanditOnFleeMicroAction()
	{
	}

	/// <summary>
	/// StartFleeing and Fled each set exactly one of the two flags, so Perform makes a single
	/// bandit callback.
	/// </summary>
	public static BanditOnFleeMicroAction StartFleeing(Bandit bandit)
	{
		return BanditOnFleeMicroAction.Create(bandit, true, false);
	}

	public static BanditOnFleeMicroAction Fled(Bandit bandit)
	{
		return BanditOnFleeMicroAction.Create(bandit, false, true);
	}

	private static BanditOnFleeMicroAction Create(Bandit bandit, bool startFleeing, bool fled)
	{
		BanditOnFleeMicroAction action	= new BanditOnFleeMicroAction();
		action.name						= "BanditOnFleeMicroAction";
		action.bandit					= bandit;
		action.startFleeing				= startFleeing;
		action.fled						= fled;
		return action;
	}


	/// <summary>
	/// The two flags are checked independently, and the factories only ever set one of them. Done
	/// is raised right after the callback and does not wait for any fleeing to finish.
	/// </summary>
	public override void Perform()
	{
		if (startFleeing)
		{
			bandit.OnFleeingStarted();
		}
		if (fled)
		{
			bandit.OnFled();
		}
		TriggerWorkerMicroActionDone();
	}
}
