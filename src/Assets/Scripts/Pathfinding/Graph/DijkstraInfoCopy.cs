using UnityEngine;
using System.Collections;

public class DijkstraInfoCopy : MonoBehaviour
{
	public bool useGraphInitialVertex = true;
	
	public GraphVertex vertex;
	public Graph graph;
	
	public bool ignoreBlocking = true;
	
	public void Refresh()
	{
		// This only changes vertex; call CopyDijkstraInfo again to get a new result.
		if (useGraphInitialVertex && graph != null)
		{
			vertex = graph.InitialVertex;
		}
	}
	
	// Use this for initialization
	IEnumerator Start ()
	{
		// Waits one frame so other components' Start, including the graph's, has run before the
		// copy.
		yield return null;
		CopyDijkstraInfo();
	}
	
	/// <summary>
	/// Copies the dijkstra info from vertex to gameObject.
	/// </summary>
	/// <remarks>
	/// Creates DijkstraInfo associated to graph on this gameObject.
	/// </remarks>
	public void CopyDijkstraInfo()
	{
		if (graph == null || vertex == null)
		{
			return;
		}
		
		DijkstraInfo di = GetComponent<DijkstraInfo>();
		if (di == null)
		{
			di = gameObject.AddComponent<DijkstraInfo>();
		}
		// The result is read from the DijkstraInfo on the start vertex. Afterwards the graph
		// schedules a full rerun through its request timer.
		GraphTools.RunDijkstraFromVertex(graph, vertex, ignoreBlocking);
		DijkstraInfo vertexInfo = vertex.GetComponent<DijkstraInfo>();
		DijkstraInfo.Copy(vertexInfo, di);
		graph.RequestDijkstra();
	}
	
}
