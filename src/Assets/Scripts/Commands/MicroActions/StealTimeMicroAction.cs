/// <summary>
/// Steals time in the game.
/// </summary>
public class StealTimeMicroAction : AbstractWorkerMicroAction
{
	private float timeToSteal;

	public StealTimeMicroAction ()
	{
	}

	#region Create
	
	/// <summary>
	/// The amount is stored as given and is only passed to RemoveLvlTime when Perform runs.
	/// </summary>
	public static StealTimeMicroAction FromAmount(float timeToSteal)
	{
		StealTimeMicroAction action	= new StealTimeMicroAction();
		action.name					= "StealTimeMicroAction";
		action.timeToSteal			= timeToSteal;
		return action;
	}

	#endregion
	
	#region public member functions
	
	/// <summary>
	/// Performs the microaction.
	/// </summary>
	public override void Perform()
	{
		// Time is taken from the level clock when the action is performed, not when it is created,
		// and done is reported straight after.
		ObjectManager.GameClock.RemoveLvlTime(timeToSteal);
		TriggerWorkerMicroActionDone();
	}
	
	#endregion
}
