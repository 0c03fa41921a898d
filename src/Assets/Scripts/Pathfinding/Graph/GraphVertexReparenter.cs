/*
 * At Start, makes every vertex listed by the Graph on this object a direct child of the Graph's
 * transform.
 */
using UnityEngine;

 
[RequireComponent(typeof(Graph))]
public class GraphVertexReparenter : MonoBehaviour {
	
	void Start () {
		Reparent();
	}

	void Reparent()
	{
		Graph graph = GetComponent<Graph>();
		Transform t = graph.transform;
		foreach (GraphVertex gv in graph.Vertices)
		{
			gv.transform.parent = t;
		}
	}
}
