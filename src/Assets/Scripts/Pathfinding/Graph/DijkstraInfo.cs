/*
 * Holds the Dijkstra search state for one graph: a node for each vertex with its tentative
 * distance and predecessor, plus a list of nodes not yet visited. AddNode registers a vertex in
 * both collections. The search then repeatedly takes the closest unvisited node, which also
 * removes it from the list. Copy clones the nodes of one instance into another.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DijkstraInfo : MonoBehaviour
{
	
	public class DijkstraNode
	{
		private GraphVertex vertex;
		public GraphVertex Vertex {
			get{ return this.vertex; }
		}
		private float distance;
		public float Distance{
			set {distance = value;}
			get {return distance;}
		}
		
		private DijkstraNode predecessor;
		public DijkstraNode Predecessor {
			set {predecessor = value;}
			get {return predecessor;}
		}
		
		// private default "c'tor"
		private DijkstraNode ()
		{}
		
		/// <summary>
		/// float.MaxValue marks a vertex that has not been reached yet.
		/// </summary>
		public static DijkstraNode FromVertex (GraphVertex vertex) {
			DijkstraNode node = new DijkstraNode();
			node.vertex = vertex;
			//infinity
			node.distance = float.MaxValue;
			node.predecessor = null;
			return node;
		}
		
		public static DijkstraNode FromDijkstraNode (DijkstraNode node) {
			DijkstraNode result = DijkstraNode.FromVertex(node.Vertex);
			result.Distance = node.Distance;
			result.Predecessor = node.Predecessor;
			return result;
		}
	}
	
	private Dictionary<GraphVertex, DijkstraNode> vertexNodes = new Dictionary<GraphVertex, DijkstraNode>();
	private List<DijkstraNode> unvisitedNodes = new List<DijkstraNode>();
	
	public ICollection<DijkstraNode> Nodes {
		get { return vertexNodes.Values; }
	}
	
	public void Reset()
	{
		vertexNodes.Clear();
		unvisitedNodes.Clear();
	}
	
	public DijkstraNode AddNode(GraphVertex vertex)
	{
		DijkstraNode node = DijkstraNode.FromVertex(vertex);
		// Dictionary.Add throws if the same vertex is added twice without a Reset in between.
		vertexNodes.Add(vertex, node);
		unvisitedNodes.Add(node);
		return node;
	}
	
	public DijkstraNode GetDijkstraNodeForVertex(GraphVertex vertex)
	{
		return vertexNodes.ContainsKey(vertex) ? vertexNodes[vertex] : null;
	}
	
	/// <summary>
	/// Gets the unvisited dijkstra node that has minimal distance.
	/// </summary>
	/// <returns>
	/// The unvisited dijkstra node with minimal distance or null if there are no unvisited nodes
	/// </returns>
	public DijkstraNode GetUnvisitedDijkstraNodeWithMinimalDistance()
	{
		float minDist = float.MaxValue;
		DijkstraNode result = null;
		foreach (DijkstraNode node in unvisitedNodes)
		{
			// Because the comparison is strict, nodes still at float.MaxValue are never picked, so
			// null comes back once only unreached nodes remain. On a tie the earlier node in the
			// list wins.
			if (node.Distance < minDist)
			{
				minDist = node.Distance;
				result = node;
			}
		}
		
		if (result != null)
		{
			unvisitedNodes.Remove(result);
		}
		return result;
	}
	
	public static void Copy (DijkstraInfo source, DijkstraInfo destination) {
		destination.Reset();
		foreach (GraphVertex v in source.vertexNodes.Keys)
		{
			// Predecessor references are copied as they are, so they still point at nodes of the
			// source instance.
			DijkstraNode node = DijkstraNode.FromDijkstraNode(source.vertexNodes[v]);
			destination.vertexNodes.Add(v, node);
		}
	}
}
