using System.Collections;
using UnityEngine;

/// <summary>
/// Hunt walker microaction, hunts down a graphwalker and triggers done when the target is caught.
/// Usefull for bandit chasing the hero..
/// </summary>
public class HuntWalkerMicroAction : AbstractWorkerMicroAction
{
	private GraphWalker myWalker;
	private GraphWalker targetWalker;
	private GraphVertex from;
	/// <summary>
	/// Added only while hunting, so contact can end the chase before a walk leg finishes. It is
	/// destroyed on catch or stop.
	/// </summary>
	private CollisionChecker cChecker;
	/// <summary>
	/// Both a collision and a finished leg can report the catch, so this flag makes sure the catch
	/// is handled once.
	/// </summary>
	private bool targetCaught;

	#region Create

	private HuntWalkerMicroAction()
	{
	}

	/// <summary>
	/// Hunt the targetWalker from actualVertex with myWalker.
	/// </summary>
	/// <returns>HuntWalkerMicroAction microaction.</returns>
	/// <param name="myWalker">My walker.</param>
	/// <param name="targetWalker">Target walker.</param>
	public static HuntWalkerMicroAction HuntFromActual(GraphWalker myWalker, GraphWalker targetWalker)
	{
		// ActualVertex is read when the action is created, not when Perform runs.
		return HuntWalkerMicroAction.HuntFrom(myWalker, targetWalker, myWalker.ActualVertex);
	}

	/// <summary>
	/// Hunt the targetWalker from given from-vertex with myWalker.
	/// </summary>
	/// <returns>HuntWalkerMicroAction microaction.</returns>
	/// <param name="myWalker">My walker.</param>
	/// <param name="targetWalker">Target walker.</param>
	/// <param name="from">From.</param>
	public static HuntWalkerMicroAction HuntFrom(GraphWalker myWalker, GraphWalker targetWalker, GraphVertex from)
	{
		HuntWalkerMicroAction action	= new HuntWalkerMicroAction();
		action.name						= "HuntWalkerMicroAction";
		action.myWalker					= myWalker;
		action.targetWalker				= targetWalker;
		action.from						= from;
		return action;
	}

	#endregion
	
	#region public microaction methods

	/// <summary>
	/// Performs the microaction by hunting the target and triggerin done when the target is caught.
	/// </summary>
	public override void Perform()
	{
		// The checker is added before the first Walk, so contact during the first leg is detected.
		cChecker					= myWalker.gameObject.AddComponent<CollisionChecker>();
		cChecker.hunter				= this;
		
		this.myWalker.GraphWalkerFinishedEvent += this.Done;
		this.myWalker.From				= from;
		// Aims at the target's vertex as it is now. Done re-aims after each leg because the target
		// keeps moving.
		this.myWalker.To				= targetWalker.ActualVertex;
		this.myWalker.Walk();
	}

	#endregion

	#region private chasing methods

	/// <summary>
	/// After each leg: if the hunter is on the target's vertex, the target is caught. Otherwise it
	/// walks again from where it stands to the target's current vertex.
	/// </summary>
	private void Done()
	{
		if (myWalker.ActualVertex.Equals(targetWalker.ActualVertex))
		{
			TargetCaught();
		}
		else
		{
			this.myWalker.From			= this.myWalker.ActualVertex;
			this.myWalker.To			= targetWalker.ActualVertex;
			this.myWalker.Walk();
		}
	}

	public override void Stop()
	{
		this.myWalker.GraphWalkerFinishedEvent	-= this.Done;
		GameObject.Destroy(cChecker);
		// Subscribing before setting Stop makes sure the stopped notification is not missed.
		this.myWalker.GraphWalkerStoppedEvent += Stopped;
		this.myWalker.Stop	= true;
	}

	private void Stopped()
	{
		this.myWalker.GraphWalkerStoppedEvent -= Stopped;
		TriggerWorkerMicroActionStopped();
	}

	private void TargetCaught()
	{
		if (!targetCaught)
		{
			targetCaught = true;
			// Runs on the walker's MonoBehaviour, because this class cannot start coroutines
			// itself.
			myWalker.StartCoroutine(TargetCaughtCoroutine());
		}
	}

	/// <summary>
	/// Stopping the walker, unsubscribing and destroying the checker wait one frame instead of
	/// running inside the trigger or walker callback.
	/// </summary>
	private IEnumerator TargetCaughtCoroutine()
	{
		yield return 0;                                         
		myWalker.Stop = true;
		this.myWalker.GraphWalkerFinishedEvent	-= this.Done;                                                                 
		GameObject.Destroy(cChecker);
		TriggerWorkerMicroActionDone();		
	}

	#endregion

	public void OnTriggerEnter(GameObject collider)
	{
		// Hits arrive from a child collider of the target, so the collider must have a parent.
		if (this.targetWalker.gameObject.Equals(collider.transform.parent.gameObject))
		{
			TargetCaught();
		}

	}   
}
