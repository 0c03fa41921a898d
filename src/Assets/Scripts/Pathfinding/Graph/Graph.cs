/*
 * Gathers the graph's vertices, links their neighbours, flags which vertices can be reached from
 * the initial vertex, and runs Dijkstra for every vertex. In the editor, Update rebuilds automatic
 * neighbours and the flags every frame. In play mode, Start builds everything once.
 * RequestDijkstra arms a short one-shot timer; when it fires, the neighbours are recalculated,
 * Dijkstra runs again and a DijkstraRequestDone notification is posted.
 */
using UnityEngine;

[ExecuteInEditMode, AddComponentMenu("Graph/Graph")]
public class Graph : MonoBehaviour
{
	private GraphVertex[] vertices;
	/// <summary>
	/// Should be some top-left vertex
	/// </summary>
	[SerializeField]
	private GraphVertex initialVertex;
	
	public bool isStatic = true;
	
	private Timer dijkstraRequestTimer;
		
	private bool recalculateAutomaticNeighboursAutomatically = true;
	public bool RecalculateAutomaticNeighboursAutomatically {
		get {return recalculateAutomaticNeighboursAutomatically;}
		set {recalculateAutomaticNeighboursAutomatically = value;}
	}
	
	[SerializeField]
	private float snapOffset = 2;
	[SerializeField]
	private bool snap = true;
	
	public GraphVertex[] Vertices {
		get {
			// With isStatic true the scene is searched once and the result cached; otherwise every
			// access searches again.
			if (!isStatic || vertices == null) {
				vertices = FindObjectsOfType(typeof(GraphVertex)) as GraphVertex[];
			}
			return vertices;
		}
	}
	
	public GraphVertex InitialVertex {
		get {
			// With no vertex assigned, the first vertex found is used and stored, so the search
			// order decides which one that is.
			if (initialVertex == null)
			{
				GraphVertex[] vs = Vertices;
				if (vs != null && vs.Length>0)
				{
					initialVertex = vs[0];
				}
			}
			return this.initialVertex; 
		}
		set{ initialVertex = value; }
	}
	
	private void Start()
	{
		dijkstraRequestTimer = new Timer();
		dijkstraRequestTimer.Time = 0.05f; // we want to be performed before request,
										   // because gradual things are performed also in LateStart
		dijkstraRequestTimer.AutoOff = true;
		dijkstraRequestTimer.TimeIsUpEvent += RunDijkstraRequest;
		dijkstraRequestTimer.Active = false;
		
		// The order matters: colouring inside Recalculate sets the Connected flags that
		// CheckConnectness then reads.
		Recalculate();
		CheckConnectness();
		RunDijkstra();
	}
	
	private void RunDijkstraRequest()
	{
		Recalculate();
		RunDijkstra();
		NotificationCenter.DefaultCenter.PostNotification(
			NotificationCenter.Notification.Create(gameObject, "DijkstraRequestDone"));
	}
	
	private void Update()
	{
		// In the editor, neighbours and flags are refreshed every frame so edits show at once. The
		// request timer only advances while playing.
		if (!Application.isPlaying && RecalculateAutomaticNeighboursAutomatically)
		{
			RecalculateAutomaticNeighbours();
			ColorGraph();
		}
	
		
		if (Application.isPlaying)
		{
			dijkstraRequestTimer.Update(Time.deltaTime);
		}
	}
	
	private void RecalculateAutomaticNeighbours()
	{
		GraphVertex[] vs = Vertices;
		foreach (GraphVertex v in vs) {
			v.Graph = this;
			v.FindAutomaticNeighbours();
		}
		// The double-check runs in a separate pass so that it starts only after every vertex has
		// found its neighbours.
		foreach (GraphVertex v in vs) {
			v.DoubleCheckAutomaticNeighbours();
		}
	}
	
	private void RecalculateManualNeighbours()
	{
		GraphVertex[] vs = Vertices;
		foreach (GraphVertex v in vs) {
			v.Graph = this;
			v.InformManualNeighbours();
		}
		foreach (GraphVertex v in vs) {
			v.DoubleCheckManualNeighbours();
		}
	}
	
	/// <summary>
	/// Recalculates manual and automatic neighbours.
	/// </summary>
	public void Recalculate()
	{
		// Manual neighbours are linked first and colouring comes last, after both neighbour
		// passes.
		RecalculateManualNeighbours();
		RecalculateAutomaticNeighbours();
		ColorGraph();
	}
	
	private void ColorGraph()
	{
		GraphVertex[] vs = Vertices;
		if (vs.Length == 0) {
			return;
		}
	
		foreach (GraphVertex v in vs) {
			v.Connected = false;
			v.Reachable = false;
		}
			
		// All flags were cleared above, so any vertex that neither search returns stays false.
		foreach(GraphVertex x in GraphTools.GetAllReachableVertices(this, this.InitialVertex, true) )
		{
			x.Connected = true;
		}
		foreach(GraphVertex x in GraphTools.GetAllReachableVertices(this, this.InitialVertex, false) )
		{
			x.Reachable = true;
		}
	}
	
	/// <summary>
	/// Determines whether if graph is connected.
	/// </summary>
	/// <returns>
	/// <c>true</c> if every vertex is connected; otherwise, <c>false</c>
	/// If false, you will get an error for every not connected vertex
	/// </returns>
	public bool CheckConnectness()
	{
		bool result = true;
		foreach (var v in Vertices)
		{
			if (!v.Connected)
			{
				result = false;
				Debug.LogError("Some vertices are NOT connected to the Graph! Vertex: "+v.gameObject.name);
			}
		}
		return result;
	}
	
	/// <summary>
	/// Request dijkstra algorithm for every vertex in the graph.
	/// </summary>
	public void RequestDijkstra()
	{
		// A request made before Start has created the timer is dropped.
		if (dijkstraRequestTimer != null)
		{
			dijkstraRequestTimer.Active = true;
		}
	}
	
	/// <summary>
	/// Runs the dijkstra algorithm immediately, for every vertex in the graph.
	/// </summary>
	public void RunDijkstra()
	{
		GraphTools.RunDijkstraForAllVertices(this, false);
	}
	
	public float SnapOffset
	{
		get
		{
			return snapOffset;
		}
		set
		{
			snapOffset = value;
		}
	}

	public bool Snap
	{
		get
		{
			return snap;
		}
		set
		{
			// Snappers are only updated when the value actually changes.
			var last = snap;
			snap = value;
			if (last != snap)
			{
				SnapAllVertices(snap, SnapOffset);
			}
		}
	}
	
	private void SnapAllVertices(bool snap, float offset)
	{
		foreach (GraphVertex vertex in Vertices)
		{
			if (snap)
			{
				Snapper s = vertex.GetComponent<Snapper>();
				if (s == null)
				{
					s = vertex.gameObject.AddComponent<Snapper>();
				}
				// The offset is taken from the SnapOffset property, not from the offset parameter.
				s.Offset = SnapOffset;
				s.enabled = true;
			}
			else
			{
				// Turning snapping off only disables existing Snapper components; none are
				// removed.
				Snapper s = vertex.GetComponent<Snapper>();
				if (s != null)
				{
					s.enabled = false;
				}
			}
		}
	}
	
}
