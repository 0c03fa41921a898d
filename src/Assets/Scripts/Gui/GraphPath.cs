/*
 * Holds a list of marker transforms; the list field itself is never replaced.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraphPath {
    public readonly List<Transform> markers = new List<Transform>();
}
