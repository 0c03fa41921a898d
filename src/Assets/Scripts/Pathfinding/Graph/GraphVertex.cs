/*
 * Graph vertex with serialized manual and automatically found neighbour arrays, which Neighbours
 * joins into the directed edges GraphTools walks. Links become mutual in two passes.
 * FindAutomaticNeighbours and InformManualNeighbours message each target, which queues this vertex
 * in an in-memory pending list, and the DoubleCheck methods later merge those pending vertices
 * into the target's arrays. GraphTools reads Blocking and Reachable, and the gizmo colour also
 * shows Connected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Graph/Vertex")]
[RequireComponent(typeof(Snapper))]
public class GraphVertex : MonoBehaviour
{
	public GraphVertex[] manualNeighbours;

	[SerializeField]
	float autoNeighbourRadius = 20;
	[SerializeField]
	GraphVertex[] automaticNeighbours;
	/// <summary>
	/// Pending vertices that named this one as a neighbour. These lists are private and not
	/// serialized, and they are created on the first message.
	/// </summary>
	List<GraphVertex> automaticNeighboursOfMine;
	List<GraphVertex> manualNeighboursOfMine;
	[SerializeField]
	bool blocking;
	Graph graph;
	[SerializeField]
	bool canBeAutoNeighbour = true;
	/// <summary>
	/// Runtime flags that start true; DijkstraInit keeps only Reachable vertices unless
	/// ignoreBlocking is set.
	/// </summary>
	bool connected = true;
	bool reachable = true;

	public float AutoNeighbourRadius
	{
		get { return autoNeighbourRadius; }
		set { autoNeighbourRadius = value; }
	}

	public bool Blocking
	{
		get { return blocking; }
		set { blocking = value; }
	}

	public bool CanBeAutoNeighbour
	{
		get { return canBeAutoNeighbour; }
		set { canBeAutoNeighbour = value; }
	}

	public Graph Graph
	{
		get { return graph; }
		set { graph = value; }
	}

	/// <summary>
	/// Automatically generated A vertex's neighbours + manual neighbours
	/// </summary>
	public GraphVertex[] Neighbours
	{
		get
		{	
			// Automatic neighbours come first, then manual ones. Each call builds a fresh array
			// and keeps null entries, so callers skip nulls.
			int actNeighLength = automaticNeighbours == null ? 0 : automaticNeighbours.Length;
			int manNeighLength = manualNeighbours == null ? 0 : manualNeighbours.Length;
			GraphVertex[] allNeighbours = new GraphVertex[actNeighLength + manNeighLength];
			if (automaticNeighbours != null)
			{
				Array.Copy(automaticNeighbours, allNeighbours, actNeighLength);
			}
			if (manualNeighbours != null)
			{
				Array.Copy(manualNeighbours, 0, allNeighbours, actNeighLength, manNeighLength);
			}
			return allNeighbours;
		}
	}

	public void FindAutomaticNeighbours()
	{	
		var neighboursList = new List<GraphVertex>();
		foreach (GraphVertex v in this.Graph.Vertices)
		{
			// The radius used is this vertex's and the bound is inclusive. Vertices already listed
			// as manual neighbours are skipped so the edge is not listed twice.
			if (v.CanBeAutoNeighbour && Vector3.Distance(v.transform.position, transform.position) <= AutoNeighbourRadius &&
				!v.Equals(this) && !IsMyManualNeighbour(v))
			{
				neighboursList.Add(v);
				// Example: A with radius 20 finds B at 15; B queues A and adds it in
				// DoubleCheckAutomaticNeighbours even if B's own radius is 10.
				v.AutomaticNeighbourshipMessage(this);
			}
		}
		// The array is replaced, not merged, which drops reverse edges added by an earlier
		// DoubleCheckAutomaticNeighbours, so all vertices run this pass before the double-check
		// passes.
		automaticNeighbours = neighboursList.ToArray();
	}

	/// <summary>
	/// Manually generated A vertex's neighbours
	/// </summary>
	public void InformManualNeighbours()
	{
		if (manualNeighbours == null) return;
		foreach (GraphVertex v in manualNeighbours)
		{
			if (v != null) v.ManualNeighbourshipMessage(this);
		}
	}

	void AutomaticNeighbourshipMessage(GraphVertex neighbour)
	{
		if (automaticNeighboursOfMine == null) automaticNeighboursOfMine = new List<GraphVertex>();
		automaticNeighboursOfMine.Add(neighbour);
	}

	void ManualNeighbourshipMessage(GraphVertex neighbour)
	{
		if (manualNeighboursOfMine == null) manualNeighboursOfMine = new List<GraphVertex>();
		manualNeighboursOfMine.Add(neighbour);
	}

	public void DoubleCheckAutomaticNeighbours()
	{
		if (automaticNeighboursOfMine == null) return;
		var myNeighboursList = automaticNeighbours == null ? new List<GraphVertex>() : new List<GraphVertex>(automaticNeighbours);

		foreach (GraphVertex v in automaticNeighboursOfMine)
		{
			// A vertex already in either array is not added again.
			if (! IsMyAutomaticNeighbour(v) && ! IsMyManualNeighbour(v)) {
				myNeighboursList.Add(v);
			}
		}

		automaticNeighbours = myNeighboursList.ToArray();
		// Clearing the pending list means a later double-check adds nothing until new messages
		// arrive.
		automaticNeighboursOfMine.Clear();
	}

	public void DoubleCheckManualNeighbours()
	{
		if (manualNeighboursOfMine == null) return;
		var myNeighboursList = manualNeighbours == null ? new List<GraphVertex>() : new List<GraphVertex>(manualNeighbours);

		foreach (GraphVertex v in manualNeighboursOfMine)
		{
			if (!IsMyManualNeighbour(v))
			{
				myNeighboursList.Add(v);
			}
		}

		manualNeighbours = myNeighboursList.ToArray();
		manualNeighboursOfMine.Clear();
	}

	bool IsMyAutomaticNeighbour(GraphVertex v)
	{
		return IsMyNeighbour(v, automaticNeighbours);
	}
	bool IsMyManualNeighbour(GraphVertex v)
	{
		return IsMyNeighbour(v, manualNeighbours);
	}
	bool IsMyNeighbour(GraphVertex v, GraphVertex[] neighbours)
	{
		if (neighbours == null) return false;
		
		foreach (GraphVertex n in neighbours)
		{
			if (v.Equals(n)) return true;
		}
		return false;
	}

	Color GizmoColor
	{
		get
		{
			// Unconnected vertices are red. Otherwise blocking vertices are magenta and open ones
			// blue, each drawn darker when not Reachable.
			if (!Connected) return new Color(1, 0, 0);
			if (Blocking)
			{
				return Reachable ? new Color(1, 0, 1) : new Color(0.6f, 0, 0.6f);
			}
			else
			{
				return Reachable ? new Color(0, 0.5f, 1f) : new Color(0, 0.3f, 0.6f);
			}
		}
	}

	float GizmoRadius
	{
		get
		{
			// A larger sphere marks vertices that can be chosen as automatic neighbours.
			return CanBeAutoNeighbour ? 3 : 1;
		}
	}

	public bool Connected {
		get { return connected; }
		set { connected = value; }
	}

	public bool Reachable {
		get { return reachable; }
		set { reachable = value; }
	}

	void OnDrawGizmos()
	{
		Gizmos.color = GizmoColor;
		Gizmos.DrawWireSphere(transform.position, GizmoRadius);
		Gizmos.color = Color.black;
		DrawEdges(manualNeighbours);
		DrawEdges(automaticNeighbours);
	}

	void DrawEdges(GraphVertex[] neighbours)
	{
		if (neighbours == null) return;
		foreach (GraphVertex v in neighbours)
		{
			if (v != null)
			{
				Gizmos.DrawLine(transform.position, v.transform.position);
			}
		}
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		// The yellow sphere shows the search radius FindAutomaticNeighbours uses.
		Gizmos.DrawWireSphere(transform.position, AutoNeighbourRadius);
	}
}
