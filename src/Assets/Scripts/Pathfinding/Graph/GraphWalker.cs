/*
 * Moves a GameObject along the shortest graph path from From to To, one edge at a time. Walk reads
 * the path from the DijkstraInfo on From. WalkToNeighbour tweens across the first remaining edge,
 * and can also turn the object to face along it, then drops the path's head. The tweener's
 * PositionTweenDone callback starts the next edge, until only one vertex is left. Events report
 * each edge start, the arrival and a stop, and every tween is given TimeService.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("Graph/GraphWalker")]
public class GraphWalker : MonoBehaviour
{
	public delegate void GraphWalkerHandler();

	public event GraphWalkerHandler GraphWalkerWalkToNextNeighbourEvent;
	public event GraphWalkerHandler GraphWalkerFinishedEvent;
	public event GraphWalkerHandler GraphWalkerStoppedEvent;

	[SerializeField]
	GraphVertex from;
	[SerializeField]
	GraphVertex to;
	GraphVertex actualFrom;
	GraphVertex actualTo;
	List<GraphVertex> path;
	bool stop = false;
	GraphVertex actualVertex;
	bool firstNeighbour;
	[SerializeField]
	float speed = 30;
	[SerializeField]
	bool lookAhead = true;
	[SerializeField]
	float rotationSpeed = 5;
	[SerializeField]
	bool keepVertical = true;
	bool forceUseVertexFrom;
	bool isWalking;
	// Timescale support
	ITimeService timeService = TimeServiceNull.Create();

	public float Speed
	{
		get { return speed; }
		set { speed = value; }
	}

	public GraphVertex From
	{
		get { return from; }
		set { from = value; }
	}

	public GraphVertex To
	{
		get { return to; }
		set { to = value; }
	}

	public bool LookAhead
	{
		get { return lookAhead; }
		set { lookAhead = value; }
	}

	public float RotationSpeed
	{
		get { return rotationSpeed; }
		set { rotationSpeed = value; }
	}

	public bool KeepVertical
	{
		get { return keepVertical; }
		set { keepVertical = value; }
	}

	public bool Stop
	{
		get { return stop; }
		set
		{
			stop = value;
			// Setting true halts both tweeners and raises the stopped event; setting false, as
			// Walk does, raises nothing.
			if (stop)
			{
				var pTween = GetComponent<PositionTweener>();
				if (pTween != null) pTween.Stop();
				var rTween = GetComponent<LookAtTweener>();
				if (rTween != null) rTween.Stop();
				if (GraphWalkerStoppedEvent != null)
					GraphWalkerStoppedEvent();
			}
		}
	}

	public GraphVertex ActualVertex
	{
		get { return actualVertex; }
		set { actualVertex = value; }
	}

	public bool ForceUseVertexFrom
	{
		get { return forceUseVertexFrom; }
		set { forceUseVertexFrom = value; }
	}

	public bool IsWalking
	{
		get { return isWalking; }
		private set { isWalking = value; }
	}

	public ITimeService TimeService
	{
		get { return timeService; }
		set { timeService = value; }
	}

	public void Walk()
	{
		if (!Application.isPlaying) return;
		if (From == null || To == null)
		{
			Debug.LogWarning("Path not set!");
			return;
		}
		// Find path
		path = GraphTools.FindPath(From, To);
		Stop = false;
		firstNeighbour = true;
		// The path needs RunDijkstraFromVertex to have run from From; a null path ends the walk at
		// once with the finished event.
		WalkToNeighbour();
	}

	void WalkToNeighbour()
	{
		// Example path [A, B, C]: the first call tweens A to B and leaves [B, C], the second
		// tweens B to C and leaves [C], and the third raises the finished event.
		if (path == null || path.Count <= 1)
		{
			IsWalking = false;
			if (GraphWalkerFinishedEvent != null)
				GraphWalkerFinishedEvent();
			return;
		}
		IsWalking = true;
		actualFrom = path[0];
		actualTo = path[1];
		ActualVertex = actualTo;
		if (GraphWalkerWalkToNextNeighbourEvent != null)
			GraphWalkerWalkToNextNeighbourEvent();
		// The first edge starts from the current position, so the walker does not jump to From,
		// unless ForceUseVertexFrom is set.
		PositionTweener pTween = PositionTweener.Begin(gameObject, (firstNeighbour && !ForceUseVertexFrom )? transform.position : actualFrom.transform.position, actualTo.transform.position, Speed, TimeService);
		pTween.callWhenFinished = "PositionTweenDone";
		pTween.eventReceiver = gameObject;
		path.RemoveAt(0);
		if (LookAhead)
		{
			// The first turn uses speed 100 instead of RotationSpeed.
			LookAtTweener.Begin(gameObject, actualFrom.transform.position, actualTo.transform.position, firstNeighbour ? 100 : RotationSpeed, TimeService);
		}
		firstNeighbour = false;
	}

	void LateUpdate()
	{
		if (KeepVertical)
		{
			Vector3 e = transform.rotation.eulerAngles;
			// Runs after the tweens each frame and keeps only the yaw, clearing pitch and roll.
			transform.rotation = Quaternion.Euler(new Vector3(0, e.y, 0));
		}
	}

	void PositionTweenDone()
	{
		if (Stop)
		{
			// Once stopped, the chain ends here and no further edge is started.
			return;
		}
		WalkToNeighbour();
	}
}
