/// <summary>
/// Wraps a single Bandit.Animate call as a microaction built through FromAminationType. Perform
/// plays the stored animation type and reports done in the same call.
/// </summary>
public class BanditAnimationMicroAction : AbstractWorkerMicroAction
{
	private Bandit					bandit;
	private BANDIT_ANIMATION_TYPE	animationType;

	private BanditAnimationMicroAction()
	{
	}

	public static BanditAnimationMicroAction FromAminationType(Bandit bandit, BANDIT_ANIMATION_TYPE animationType)
	{
		BanditAnimationMicroAction action	= new BanditAnimationMicroAction();
		action.name							= "BanditAnimationMicroAction";
		action.bandit						= bandit;
		action.animationType				= animationType;
		return action;
	}

	public override void Perform()
	{
		bandit.Animate(animationType);
		TriggerWorkerMicroActionDone();
	}
}
