/*
 * Static graph helpers that find the owning Graph, flood-fill the reachable vertices, and run
 * Dijkstra from a vertex into a DijkstraInfo component. FindPath reads that component's
 * predecessor chains back as vertex lists, so RunDijkstraFromVertex must first have run for the
 * start vertex. Blocking vertices can be reached but are not expanded unless ignoreBlocking is
 * set.
 */
using System.Collections.Generic;
using UnityEngine;

public class GraphTools
{
	public static Graph GetGraphRootInParents(Transform tr)
	{
		Transform p = tr;
		Transform c = tr;
		Graph gr = null;
		do
		{
			// The first Transform checked is tr's parent, so a Graph on tr itself is not found;
			// reaching the root leaves gr null.
			p = c;
			c = p.parent;
			if (c == null) break;
			gr = c.GetComponent<Graph>();
		} while (gr == null);
		if (gr == null) Debug.LogError("No Graph in parents! Child.name: " + tr.gameObject.name);
		return gr;
	}

	public static GraphVertex[] GetAllReachableVertices(Graph graph, GraphVertex initialVertex, bool ignoreBlocking)
	{
		var reachableVertices = new List<GraphVertex>();
		reachableVertices.Add(initialVertex);

		int visited = 0;
		// Breadth-first search that uses the list as its own queue: visited indexes the next
		// vertex to expand, and the loop ends once it catches up with the list's length. A
		// blocking start vertex yields only itself.
		do
		{
			var av = reachableVertices[visited];
			ReachVertex(av, reachableVertices, ignoreBlocking);
			visited++;
		}
		while (visited < reachableVertices.Count);

		return reachableVertices.ToArray();
	}

	static void ReachVertex(GraphVertex actualVertex, List<GraphVertex> reachableVertices, bool ignoreBlocking)
	{
		if (!ignoreBlocking && actualVertex.Blocking) return;

		foreach (GraphVertex v in actualVertex.Neighbours)
		{
			if (v != null && !reachableVertices.Contains(v))
			{
				reachableVertices.Add(v);
			}
		}
	}

	public static void RunDijkstraForAllVertices(Graph graph, bool ignoreBlocking)
	{
		foreach (GraphVertex v in graph.Vertices)
		{
			RunDijkstraFromVertex(graph, v, ignoreBlocking);
		}
	}

	public static void RunDijkstraFromVertex(Graph graph, GraphVertex initialVertex, bool ignoreBlocking)
	{
		DijkstraInfo dijkstraInfo = DijkstraInit(graph, initialVertex, ignoreBlocking);
		DijkstraInfo.DijkstraNode actualDijkstraNode;
		// The loop ends when the DijkstraInfo hands back no more nodes. Blocking nodes keep their
		// distance but do not relax their neighbours, so a path may end on one but not pass
		// through it.
		while ((actualDijkstraNode = dijkstraInfo.GetUnvisitedDijkstraNodeWithMinimalDistance()) != null)
		{
			if (ignoreBlocking || !actualDijkstraNode.Vertex.Blocking)
			{
				DijkstraCheckNeighbours(actualDijkstraNode, dijkstraInfo, ignoreBlocking);
			}
		}
	}

	static DijkstraInfo DijkstraInit(Graph graph, GraphVertex initialVertex, bool ignoreBlocking)
	{
		// GetComponentInChildren also checks the vertex itself, so results stay on the start
		// vertex, one DijkstraInfo per source. With ignoreBlocking off, an unreachable start
		// vertex gets no node.
		DijkstraInfo dijkstraInfo = initialVertex.GetComponentInChildren<DijkstraInfo>();
		if (dijkstraInfo == null) dijkstraInfo = initialVertex.gameObject.AddComponent<DijkstraInfo>();
		dijkstraInfo.Reset();

		foreach (GraphVertex gv in graph.Vertices)
		{
			if (ignoreBlocking || gv.Reachable)
			{
				var node = dijkstraInfo.AddNode(gv);
				if (gv.Equals(initialVertex))
				{
					node.Distance = 0;
					node.Predecessor = null;
				}
			}
		}
		return dijkstraInfo;
	}

	static void DijkstraCheckNeighbours(DijkstraInfo.DijkstraNode actualDijkstraNode, DijkstraInfo dijkstraInfo, bool ignoreBlocking)
	{
		GraphVertex av = actualDijkstraNode.Vertex;
		foreach (GraphVertex v in av.Neighbours)
		{
			if (v != null)
			{
				if (ignoreBlocking || v.Reachable)
				{
					var dist = VertexDistance(av, v);
					var node = dijkstraInfo.GetDijkstraNodeForVertex(v);
					// Edge relaxation with Euclidean edge lengths: if the current node is at 10
					// and the edge is 5, a neighbour at 20 drops to 15 and takes the current node
					// as its predecessor.
					if (actualDijkstraNode.Distance + dist < node.Distance)
					{
						node.Distance = actualDijkstraNode.Distance + dist;
						node.Predecessor = actualDijkstraNode;
					}
				}
			}
		}
	}

	public static float VertexDistance(GraphVertex vertexA, GraphVertex vertexB)
	{
		return Vector3.Distance(vertexA.transform.position, vertexB.transform.position);
	}

	public static List<GraphVertex> FindPath(GraphVertex from, GraphVertex to)
	{
		DijkstraInfo dInfo = from.GetComponent<DijkstraInfo>();
		return FindPath(dInfo, to);
	}

	public static List<GraphVertex> FindPath(DijkstraInfo fromDInfo, GraphVertex to)
	{
		return FindPath(fromDInfo.GetDijkstraNodeForVertex(to));
	}

	static List<GraphVertex> FindPath(DijkstraInfo.DijkstraNode node)
	{
		DijkstraInfo.DijkstraNode n = node;
		if (n == null)
		{
			Debug.LogWarning("Can't find way");
			return null;
		}
		List<GraphVertex> path = new List<GraphVertex>();
		// Follows predecessors back to the start and inserts each at the front, so the chain C to
		// B to A yields [A, B, C].
		do
		{
			path.Insert(0, n.Vertex);
			n = n.Predecessor;
		} while (n != null);
		return path;
	}
}
