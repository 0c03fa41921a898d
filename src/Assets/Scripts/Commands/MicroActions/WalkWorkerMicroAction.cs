/// <summary>
/// Worker walk micro action works with graph walker for storage.
/// </summary>
public class WalkWorkerMicroAction : AbstractWorkerMicroAction
{
	private GraphWalker walker;		// reference to walker
	
	private GraphVertex from;		// from
	private GraphVertex to;			// to
	
	/// <summary>
	/// When true, Perform reads walker.ActualVertex again and the stored from is ignored.
	/// </summary>
	private bool fromActual;		// bool that tells if actual vertex should be used or not

	private WalkWorkerMicroAction()
	{
	}

	/// <summary>
	/// Creates the worker microaction via actual vertex and to vertex.
	/// </summary>
	/// <param name="walker">Walker.</param>
	/// <param name="to">To.</param>
	public static WalkWorkerMicroAction FromActualTo(GraphWalker walker, GraphVertex to)
	{
		// The start vertex is read when Perform runs, so a queued walk starts where the previous
		// one ended.
		return WalkWorkerMicroAction.FromTo(walker, walker.ActualVertex, to, true);
	}

	/// <summary>
	/// Creates the worker microaction via from vertex and to vertex.
	/// </summary>
	/// <param name="walker">Walker.</param>
	/// <param name="from">From.</param>
	/// <param name="to">To.</param>
	public static WalkWorkerMicroAction FromTo(GraphWalker walker, GraphVertex from, GraphVertex to)
	{
		return WalkWorkerMicroAction.FromTo(walker, from, to, false);
	}

	public static WalkWorkerMicroAction FromTo(GraphWalker walker, GraphVertex from, GraphVertex to, bool fromActual)
	{
		WalkWorkerMicroAction	wwma	= new WalkWorkerMicroAction();
		wwma.name						= "WalkWorkerMicroAction";
		wwma.walker						= walker;
		wwma.from						= from;
		wwma.to							= to;
		wwma.fromActual					= fromActual;
		return wwma;	
	}

	#region public API

	/// <summary>
	/// Performs the microaction.
	/// </summary>
	public override void Perform()
	{
		// Subscribe before Walk in case the finished event is raised during the call.
		this.walker.GraphWalkerFinishedEvent	+= this.Done;
		if (fromActual)
		{
			this.walker.From					= this.walker.ActualVertex;
		}
		else
		{
			this.walker.From					= this.from;
		}
		this.walker.To							= this.to;
		this.walker.Walk();		
	}

	#endregion

	/// <summary>
	/// Raises the done event. Called when graphwalker is finished walking.
	/// </summary>
	private void Done()
	{
		// Unsubscribing keeps a later walk on the same walker from completing this action again.
		this.walker.GraphWalkerFinishedEvent	-= this.Done;
		TriggerWorkerMicroActionDone();
	}

	/// <summary>
	/// Raises the stopped event. Called when graphwalker has stopped walking.
	/// </summary>
	private void Stopped()
	{
		this.walker.GraphWalkerStoppedEvent		-= this.Stopped;
		TriggerWorkerMicroActionStopped();
	}

	/// <summary>
	/// Stop this microaction.
	/// </summary>
	public override void Stop()
	{
		// Done is detached first, so a walk that finishes while stopping cannot report done.
		// Stopped is reported through the walker's stopped event.
		this.walker.GraphWalkerFinishedEvent	-= this.Done;
		this.walker.GraphWalkerStoppedEvent		+= this.Stopped;
		this.walker.Stop						= true;
	}
}
