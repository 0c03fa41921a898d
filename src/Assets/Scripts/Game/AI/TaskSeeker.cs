using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Finds the closest door or action and raises a <see cref="TaskReady"/> event if one was found.
/// </summary>
public class TaskSeeker : MonoBehaviour {
    /// <summary>
    /// Reference to the GraphWalker that will use this TaskSeeker.
    /// </summary>
    public GraphWalker walker;

    /// <summary>
    /// Overwritten on every read of CVertices.
    /// </summary>
    private ClickableVertex[] cVertices;

    /// <summary>
    /// The vertex that the <see cref="walker"/> currently occupies.
    /// </summary>
    private GraphVertex ActualVertex {
        get {
            return walker.ActualVertex;
        }
    }

    /// <summary>
    /// Returns a list of all <see cref="ClickableVertex"/> in the scene.
    /// </summary>
    public ClickableVertex[] CVertices {
        get {
            // Rescans the scene on every access, so vertices added or removed since the last call
            // are seen; each call costs a full FindObjectsOfType search.
            cVertices = FindObjectsOfType(typeof(ClickableVertex)) as ClickableVertex[];
            return cVertices;
        }
    }

    /// <summary>
    /// Returns all <see cref="LevelControl.ILevelControlRequestSource"/> that are acceptable.
    /// </summary>
    /// <returns>A list of all acceptable request sources.</returns>
    private IList<LevelControl.ILevelControlRequestSource> GetAcceptableRequestSources() {
        // Empty list, never null, when no vertex is acceptable.
        IList<LevelControl.ILevelControlRequestSource> acceptableRequestSources = new List<LevelControl.ILevelControlRequestSource>();
        foreach (ClickableVertex c in CVertices) {
            if (ObjectManager.LevelControl.IsRequestAcceptable(c.RequestSource)) {
                acceptableRequestSources.Add(c.RequestSource);
            }
        }
        return acceptableRequestSources;
    }

    /// <summary>
    /// Returns the closest accetable request source.
    /// </summary>
    /// <returns>The closest acceptable request source.</returns>
    private LevelControl.ILevelControlRequestSource GetClosestAcceptableRequestSource() {
        // Starting at float.MaxValue lets the first reachable source win; the strict comparison
        // keeps the earlier source on equal distances.
        float min = float.MaxValue;
        LevelControl.ILevelControlRequestSource closestAcceptableRequestSource = null;
        // Distances come from the Dijkstra data on the walker's current vertex; a source with no
        // node there is skipped as unreachable.
        DijkstraInfo d = ActualVertex.GetComponent<DijkstraInfo>();
        foreach (LevelControl.ILevelControlRequestSource source in GetAcceptableRequestSources()) {
            // Calculate distance d from actual vertex to target and parent vertex
            // If d is smaller than the last d, minimize d and set the source to the current source
            DijkstraInfo.DijkstraNode n = d.GetDijkstraNodeForVertex(source.Vertex);
            if (n != null && n.Distance < min) {
                min = n.Distance;
                closestAcceptableRequestSource = source;
            }
        }
        // Null when no acceptable source is reachable.
        return closestAcceptableRequestSource;
    }

    /// <summary>
    /// Searches for the closest acceptable request source and simulates a tap on it. Returns true, if there
    /// is an acceptable request source to tap on, returns false otherwise.
    /// </summary>
    /// <returns><value>true</value>, if there is an acceptable request source, <value>false</value> otherwise.</returns>
    public bool TapOnClosestAcceptableRequestSource() {
        // Returns false without tapping anything when no acceptable source is reachable.
        LevelControl.ILevelControlRequestSource source = GetClosestAcceptableRequestSource();
        if (source != null) {
            // Taps through the ClickableVertex on the source's GameObject, the same component type
            // the sources were gathered from.
            ClickableVertex c = source.GameObject.GetComponent<ClickableVertex>();
            c.SimulateOnTap();
            return true;
        } else {
            return false;
        }
    }
}
