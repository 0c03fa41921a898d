/// <summary>
/// Calls the bandit.TimeStolen().
/// </summary>
public class BanditStoleTimeMicroAction : AbstractWorkerMicroAction
{
	private Bandit	bandit;    

	private BanditStoleTimeMicroAction()
	{
	}

	public static BanditStoleTimeMicroAction Create(Bandit bandit)
	{
		BanditStoleTimeMicroAction action	= new BanditStoleTimeMicroAction();
		action.name							= "BanditStoleTimeMicroAction";
		action.bandit						= bandit;
		return action;
	}

	/// <summary>
	/// Runs the bandit's TimeStolen callback, then reports done in the same call; Stop keeps the
	/// base behaviour.
	/// </summary>
	public override void Perform()
	{
		bandit.TimeStolen();
		TriggerWorkerMicroActionDone();
	}
}
