/*
 * Spawns pooled particle puffs at a random offset and rotation around a target while work is in
 * progress. A timer stepped by the worker time scale calls MakePuff each time it fires once
 * StartPuffing turns it on. Task done, work cancelled and work finished messages deactivate and
 * reset it. Each message handler acts only while this component is enabled.
 */
using UnityEngine;

/// <summary>
/// Puffable request source. For building the gold mining unit, the wind pump,
/// the sawmill and the play stone. Every object that smokes or make little
/// puffs while working is here managed.
/// </summary>
public class PuffableRequestSource : MonoBehaviour 
{
    //***Fields***
    public ParticleSystem[] puffs;
    public float puffInterval = 0.5f;
    public Transform target;
    public bool puffAtStart = true;
    public Vector3 minOffset = Vector3.zero;
    public Vector3 maxOffset = Vector3.zero;
    public Vector3 minRotation = Vector3.zero;
    public Vector3 maxRotation = Vector3.zero;
    
    private Timer timer;

    //***Methods***
	private void Start () 
	{
        // With no target assigned, puffs spawn around this object's own transform.
        if (target == null)
        {
            target = transform;
        }

        // set up timer
        timer = new Timer();
        timer.Time = puffInterval;
        timer.AutoOff = false;
        timer.TimeIsUpEvent += MakePuff;
        // The timer starts inactive, so nothing puffs until StartPuffing turns it on.
        timer.Active = false;
	}
	
	private void Update () 
    {
        // The timer advances by Services.WorkersWork.tpf rather than frame time, so puff pacing
        // follows that service's time step.
        timer.Update(Services.WorkersWork.tpf);
	}

    private void MakePuff()
    {
        // The int overload of Random.Range excludes the upper bound, so three puffs give an index
        // of 0, 1 or 2.
        int randomPuffIndex = Random.Range(0, puffs.Length);
        ParticleSystem puff = puffs[randomPuffIndex];
        // Each axis is drawn on its own between the min and max offset; with both left at zero the
        // puff spawns exactly at the target.
        Vector3 randomPuffPosition = new Vector3(
            Random.Range(minOffset.x, maxOffset.x),
            Random.Range(minOffset.y, maxOffset.y),
            Random.Range(minOffset.z, maxOffset.z));
        Quaternion randomPuffRotation = Quaternion.Euler(
            Random.Range(minRotation.x, maxRotation.x),
            Random.Range(minRotation.y, maxRotation.y),
            Random.Range(minRotation.z, maxRotation.z));

        // The offset is added in world space and is not rotated by the target's orientation.
        PoolManager.Pools["Particles"].Spawn(
            puff,
            target.position + randomPuffPosition,
            randomPuffRotation
            );
    }

    private void StartPuffing()
    {
        // first puff
        if (puffAtStart)
        {
            MakePuff();
        }

        // set up timer
        timer.Active = true;
    }

    private void StopPuffing()
    {
        timer.Active = false;
        // Resetting after deactivating makes the next StartPuffing wait a full interval instead of
        // resuming leftover time.
        timer.ResetTime();
    }

    private void OnTaskStarted()
    {
        if (enabled)
        {
            StartPuffing();
        }
    }

    private void OnTaskDone()
    {
        if (enabled)
        {
            StopPuffing();
        }
    }

    private void WorkCancelledMessage()
    {
        if (enabled)
        {
            StopPuffing();
        }
    }

    private void WorkFinishedMessage()
    {
        if (enabled)
        {
            StopPuffing();
        }
    }
}
