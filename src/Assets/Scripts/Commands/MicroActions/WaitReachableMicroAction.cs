/*
 * Holds a worker until a graph vertex is reachable and not blocking. Perform checks at once and
 * finishes immediately if the vertex qualifies. Otherwise it adds a DijkstraChecker component to
 * the worker, linked back to this action, and DijsktraChanged re-checks the vertex; on success it
 * unregisters and destroys the checker before reporting done. Stop removes any checker and then
 * reports stopped.
 */
using UnityEngine;

/// <summary>
/// Wait reachable micro action.
/// </summary>
public class WaitReachableMicroAction : AbstractWorkerMicroAction
{
	private Worker worker;
	private GraphVertex vertexToBeReachable;
	private DijkstraChecker dijkstraChecker;

	#region create
	
	private WaitReachableMicroAction()
	{
	}
	
	public static WaitReachableMicroAction VextexToBeReachable(Worker worker, GraphVertex vertex)
	{
		WaitReachableMicroAction wait	= new WaitReachableMicroAction();
		wait.name						= "WaitReachableMicroAction";
		wait.vertexToBeReachable		= vertex;
		wait.worker						= worker;
		return wait;
	}
	
	#endregion
	
	public override void Perform()
	{
		TryToGo();
	}
	
	public override void Stop()
	{
		// A checker exists only if the first check failed.
		if (dijkstraChecker != null)
		{
			dijkstraChecker.RemoveMeAsDijkstraObserver();
			GameObject.Destroy(dijkstraChecker);
		}
		TriggerWorkerMicroActionStopped();
	}
	
	private void TryToGo()
	{
		if (vertexToBeReachable.Reachable && !vertexToBeReachable.Blocking)
		{
			TriggerWorkerMicroActionDone();
		}
		else
		{
			dijkstraChecker					= worker.gameObject.AddComponent<DijkstraChecker>();
			dijkstraChecker.mAction			= this;
			dijkstraChecker.MakeMeDijkstraObserver();
		}
	}
	
	public void DijsktraChanged()
	{
		if (vertexToBeReachable.Reachable && !vertexToBeReachable.Blocking)
		{
			dijkstraChecker.RemoveMeAsDijkstraObserver();
			GameObject.Destroy(dijkstraChecker);
			TriggerWorkerMicroActionDone();
		}
	}
}
