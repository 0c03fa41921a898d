using UnityEngine;
using System.Collections;

/// <summary>
/// Worker tap controller. Manages the tapping of workers in order to make
/// the selected worker to walk towards the clicked position in 3D space.
/// Only workers can be tapped.
/// </summary>
public class WorkerTapController : MonoBehaviour 
{
    //***Fields***
    public Graph graph;
    public Worker worker;

    public Camera cam;
    public string[] layerNames;
    private int layerMask;
    public ParticleSystem tapMovingParticles;
    public ParticleSystem tapNotMovingParticles;
    
    public float tapMaxDistance = 100.0f;
    
    //***Methods***
    private void OnEnable()
    {
        // register all possible callbacks
        RegisterTap();
        
        // calculate layermask for raycasting
        layerMask = 0;
        foreach (string layerName in layerNames)
        {
            // Each named layer adds its bit, e.g. layers 8 and 9 give a mask of 768.
            layerMask = layerMask | (1 << LayerMask.NameToLayer(layerName));
        }

        // also start catching the finish walk event
        worker.Walker.GraphWalkerFinishedEvent += WalkerFinished;
    }
    
    private void OnDisable()
    {
        // unregister all possible callbacks
        UnregisterTap();
        // The worker may already be gone on disable, so the unsubscribe is guarded.
        if (worker != null)
        {
            worker.Walker.GraphWalkerFinishedEvent -= WalkerFinished;
        }
    }

    /// <summary>
    /// Registers the tap callback.
    /// </summary>
    private void RegisterTap()
    {
        FingerGestures.OnFingerTap += HandleFingerGesturesOnFingerTap;
    }

    /// <summary>
    /// Unregisters the tap callback.
    /// </summary>
    private void UnregisterTap()
    {
        FingerGestures.OnFingerTap -= HandleFingerGesturesOnFingerTap;
    }

    /// <summary>
    /// Handles a FingerGestures finger tap.
    /// </summary>
    /// <param name="fingerIndex">Finger index.</param>
    /// <param name="fingerPos">Finger position.</param>
    private void HandleFingerGesturesOnFingerTap(int fingerIndex, Vector2 fingerPos)
    {
        StartCoroutine(HandleFingerGesturesOnFingerTapCoroutine(fingerIndex, fingerPos));
    }

    private IEnumerator HandleFingerGesturesOnFingerTapCoroutine(int fingerIndex, Vector2 fingerPos)
    {
        // Only the first finger moves the worker.
        if (fingerIndex == 0)
        {
            // Waits 0.05s before checking Idle, so state changes made by other handlers of the
            // same tap are seen first.
            yield return new WaitForSeconds(0.05f);
            // if ui nothing has been clicked -> cast ray in 3D space to find clicked position
            if (worker.Idle)
            {
                Ray ray = cam.ScreenPointToRay(new Vector3(fingerPos.x, fingerPos.y, 0));
                RaycastHit hit;
                // A ray that hits nothing within tapMaxDistance on the masked layers does nothing,
                // not even particles.
                if (Physics.Raycast(ray, out hit, tapMaxDistance, layerMask))
                {

                    GraphVertex closestVertex = FindClosestVertex(hit.point);
                    ShowParticles(hit.point, closestVertex);
                    MoveWorkerToVertex(closestVertex);
                }
            }
        }
    }

    private GraphVertex FindClosestVertex(Vector3 tapPoint)
    {
        GraphVertex closest = null;
        float closestDistance = float.MaxValue;

        // iterate through nearest vertex
        foreach (GraphVertex vertex in graph.Vertices)
        {
            // skip unreachables!
            if (!vertex.Reachable) continue;
            if (vertex.Blocking) continue;

            // Squared distance skips the square root and keeps the same ordering.
            float distance = (tapPoint - vertex.transform.position).sqrMagnitude;
            if (distance < closestDistance)
            {
                closestDistance = distance;
                closest = vertex;
            }
        }

        // Null when no reachable, non-blocking vertex exists.
        return closest;
    }

    /// <summary>
    /// Moves the worker to the given vertex.
    /// </summary>
    /// <param name="destination">Destination.</param>
    private void MoveWorkerToVertex(GraphVertex destination)
    {
        if (destination == null) return;

        // nothing to walk...
        if (destination.Equals(worker.Walker.ActualVertex)) return;

        // Always walks from the worker's current vertex.
        worker.Walker.From = worker.Walker.ActualVertex;
        worker.Walker.To = destination;
        worker.Walker.Walk();
        worker.Animate(WORKER_ANIMATION_TYPE.WALK);
    }

    private void WalkerFinished()
    {
        // Plays idle after any finished walk, including walks this controller did not start.
        worker.Animate(WORKER_ANIMATION_TYPE.IDLE);
    }

    private void ShowParticles(Vector3 tapPoint, GraphVertex closestVertex)
    {
        // With no vertex found the not-moving particles are shown.
        if (closestVertex == null)
        {
            SpawnTapParticles(tapPoint, false);
            return;
        }

        // spawn different particles if the given vertex is the same
        // like the vertex of the worker actual position...
        SpawnTapParticles(tapPoint, !closestVertex.Equals(worker.Walker.ActualVertex));
    }

    private void SpawnTapParticles(Vector3 point, bool movingParticles)
    {
        ParticleSystem selParticles = movingParticles ? tapMovingParticles : tapNotMovingParticles;

        // An unassigned particle system skips the effect.
        if (selParticles != null)
        {
            PoolManager.Pools["Particles"].Spawn(selParticles, point, Quaternion.identity);
        }
    }
}
