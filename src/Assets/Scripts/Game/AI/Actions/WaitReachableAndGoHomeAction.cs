public class WaitReachableAndGoHomeAction : AbstractWorkerAction
{
	/// <summary>
	/// Use the microactions here to fill the queue.
	/// </summary>
	protected override void FillQueue()
	{
	}
}
