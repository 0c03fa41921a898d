/*
 * Moves a GameObject along the shortest graph path from from to to with one iTween path move
 * rather than edge-by-edge tweens. Walk rebuilds the vertex list from the DijkstraInfo predecessor
 * chain on from and turns it into positions. It hands those positions to iTween, whose completion
 * callback raises the finished event, and setting Stop ends the move early. WalkToNeighbour and
 * PositionTweenDone hold an edge-by-edge variant that uses PositionTweener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GraphWalkerSmooth : MonoBehaviour
{
	public delegate void GraphWalkerHandler();

	public event GraphWalkerHandler GraphWalkerFinishedEvent;
	public event GraphWalkerHandler GraphWalkerStoppedEvent;

	[SerializeField]
	GraphVertex from;
	[SerializeField]
	GraphVertex to;
	GraphVertex actualFrom;
	GraphVertex actualTo;
	List<GraphVertex> path;
	Vector3[] pathPoints;
	bool stop = false;
	GraphVertex actualVertex;
	bool firstNeighbour;
	[SerializeField]
	float speed = 30;
	[SerializeField]
	bool lookAhead = true;
	[SerializeField]
	float rotationSpeed = 5;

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

	public bool Stop
	{
		get { return stop; }
		set
		{
			stop = value;
			if (stop)
			{
				iTween.Stop(gameObject);
				if (GraphWalkerStoppedEvent != null) GraphWalkerStoppedEvent();
			}
		}
	}

	public GraphVertex ActualVertex
	{
		get { return actualVertex; }
		set { actualVertex = value; }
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
		FindPath();
		// When no route is found, nothing moves and no event is raised.
		if (pathPoints == null) return;

		Stop = false;
		firstNeighbour = true;
		// The whole path takes 100 / Speed seconds whatever its length, so about 3.33 s at Speed
		// 30; linear easing keeps the pace even.
		iTween.MoveTo(gameObject,
			iTween.Hash(
				"path", pathPoints,
			"time", 100 / Speed,
			"orienttopath", true,
			"oncompletetarget", gameObject,
			"oncomplete", "WalkDoneX",
			"easetype", iTween.EaseType.linear
				)
			);
	}

	void WalkDoneX()
	{
		if (GraphWalkerFinishedEvent != null) GraphWalkerFinishedEvent();
	}

	void WalkToNeighbour()
	{
		if (path == null || path.Count <= 1)
		{
			if (GraphWalkerFinishedEvent != null) GraphWalkerFinishedEvent();
			return;
		}
		actualFrom = path[0];
		actualTo = path[1];
		ActualVertex = actualTo;
		PositionTweener pTween = PositionTweener.Begin(gameObject, actualFrom.transform.position, actualTo.transform.position, Speed);
		pTween.callWhenFinished = "PositionTweenDone";
		pTween.eventReceiver = gameObject;
		path.RemoveAt(0);
		if (LookAhead)
		{
			LookAtTweener.Begin(gameObject, actualFrom.transform.position, actualTo.transform.position, firstNeighbour ? 100 : RotationSpeed);
		}
		firstNeighbour = false;
	}

	void PositionTweenDone()
	{
		if (Stop)
		{
			// Stepping stops here with the stopped event instead of starting the next edge.
			if (GraphWalkerStoppedEvent != null) GraphWalkerStoppedEvent();
			return;
		}
		WalkToNeighbour();
	}

	void FindPath()
	{
		DijkstraInfo.DijkstraNode actual = FindDijkstraNode(from, to);
		if (actual == null)
		{
			Debug.LogWarning("Can't find way");
			pathPoints = null;
			return;
		}
		// Predecessors are followed back to the start and inserted at the front, so the list runs
		// from start to target.
		path = new List<GraphVertex>();
		do
		{
			path.Insert(0, actual.Vertex);
			actual = actual.Predecessor;
		} while (actual != null);

		pathPoints = new Vector3[path.Count];
		for (int i = 0; i < path.Count; i++)
		{
			pathPoints[i] = path[i].transform.position;
		}
	}

	DijkstraInfo.DijkstraNode FindDijkstraNode(GraphVertex from, GraphVertex to)
	{
		// Requires Dijkstra to have been run from from, so that a DijkstraInfo sits on its
		// GameObject.
		DijkstraInfo dInfo = from.GetComponent<DijkstraInfo>();
		return dInfo.GetDijkstraNodeForVertex(to);
	}
}
