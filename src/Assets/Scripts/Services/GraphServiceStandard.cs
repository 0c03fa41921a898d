/*
 * Marks the fewest-hop route over neighbour links from the Shack's vertex to a given vertex with
 * markers from the "IngameMisc" pool. It registers as the graph service in Start. The GraphPath
 * that ShowPathToVertex returns holds its markers until HidePath despawns them.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraphServiceStandard : MonoBehaviour, IGraphService {

    public Transform pathMarkerPrefab;

    private SpawnPool Pool {
        get { return PoolManager.Pools["IngameMisc"]; }
    }

    private void Start() {
        Services.RegisterGraphService(this);
    }

    private void OnDestroy() {
        // Clears the registration only while it is still this instance, so a newer service stays
        // registered.
        if (Services.Graph == (IGraphService) this) {
            Services.RegisterGraphService(null);
        }
    }

    // the way from the Shack to the vertex, through whatever blocks it, marked vertex by vertex
    public GraphPath ShowPathToVertex(GraphVertex vertex) {
        Dictionary<GraphVertex, GraphVertex> cameFrom = new Dictionary<GraphVertex, GraphVertex>();
        Queue<GraphVertex> open = new Queue<GraphVertex>();
        cameFrom[ObjectManager.Shack.Vertex] = null;
        open.Enqueue(ObjectManager.Shack.Vertex);
        // Breadth-first: stops once the target has a predecessor, or when the queue empties if the
        // target can't be reached.
        while (open.Count > 0 && !cameFrom.ContainsKey(vertex)) {
            GraphVertex current = open.Dequeue();
            foreach (GraphVertex next in current.Neighbours) {
                if (next != null && !cameFrom.ContainsKey(next)) {
                    cameFrom[next] = current;
                    open.Enqueue(next);
                }
            }
        }
        GraphPath path = new GraphPath();
        // Follows predecessors back to the Shack's null entry, so markers go target first; an
        // unreachable target gives an empty path.
        for (GraphVertex v = cameFrom.ContainsKey(vertex) ? vertex : null; v != null; v = cameFrom[v]) {
            path.markers.Add(Pool.Spawn(pathMarkerPrefab, v.transform.position, Quaternion.identity));
        }
        return path;
    }

    public void HidePath(GraphPath path) {
        foreach (Transform marker in path.markers) {
            if (Pool.IsSpawned(marker)) {
                marker.parent = Pool.group;
                Pool.Despawn(marker);
            }
        }
        path.markers.Clear();
    }
}
