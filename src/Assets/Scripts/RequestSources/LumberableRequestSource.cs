using UnityEngine;
using System.Collections;

/// <summary>
/// Lumberable request source. For everything that can be lumbered by
/// a worker like a Tree.
/// </summary>
public class LumberableRequestSource : MonoBehaviour 
{
    //***Fields***
    private bool canBeLumbered = true;
    private Transform particles;
    public Transform particleTarget;

    //***Properties***
    public bool CanBeLumbered
    {
        get { return canBeLumbered; }
        private set { canBeLumbered = value; }
    }

    //***Methods***
    private void OnEnable()
    {
        // observer
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "RejuvenateTrees");
    }

    private void OnDisable()
    {
        // unregister
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "RejuvenateTrees");
    }

    /// <summary>
    /// Invoked by NotificationCenter through the observer added in OnEnable, so a disabled tree
    /// does not regrow.
    /// </summary>
    private void RejuvenateTrees(NotificationCenter.Notification n)
    {
        Rejuvenate();
    }

    /// <summary>
    /// Raises the task started event.
    /// </summary>
    private void OnTaskStarted()
    {

    }

    /// <summary>
    /// Raises the task done event.
    /// </summary>
    private void OnTaskDone()
    {
        LumberDown();
    }

    /// <summary>
    /// Lumbers the whole thing down.
    /// </summary>
    private void LumberDown()
    {
        // Both messages are optional for sibling components; a missing receiver is ignored rather
        // than raising an error.
        SendMessage("ShowNext", SendMessageOptions.DontRequireReceiver);
        SendMessage("TryUnblockPath", SendMessageOptions.DontRequireReceiver);
        CanBeLumbered = false;

        // Disable Collider
        GetComponent<Collider>().enabled = false;
    }

    /// <summary>
    /// Rejuvenate this instance. Grow up again after it was lumbered down.
    /// </summary>
    private void Rejuvenate()
    {
        // The coroutine sets CanBeLumbered back to true only after its delay, so the check below
        // still sees the lumbered state and particles spawn only for trees that were cut down.
        StartCoroutine(ShowPreviousCoroutine());

        // special effect for rejuve
        if (!CanBeLumbered)
        {
            // spawn particles
            particles = PoolManager.Pools["Particles"].Spawn(ObjectManager.Prefabs.rejuvenateParticles);
            particles.parent = particleTarget;
            particles.localPosition = Vector3.zero;
            particles.localScale = Vector3.one;

            // despawn particles
            StartCoroutine(DespawnParticlesCoroutine());
        }
        
    }

    private IEnumerator ShowPreviousCoroutine()
    {
        // The collider stays off until the regrow transition starts, so the tree cannot be
        // targeted during the delay.
        yield return new WaitForSeconds(2.0f);
        // show growing transition and stump mesh
        SendMessage("ShowPrevious", SendMessageOptions.DontRequireReceiver);

        CanBeLumbered = true;

        // Enable Collider
        GetComponent<Collider>().enabled = true;
    }

    private IEnumerator DespawnParticlesCoroutine()
    {
        yield return new WaitForSeconds(3.0f);
        if (particles != null)
        {
            // The particles were parented under particleTarget, so they are moved back to the pool
            // group before being despawned.
            particles.parent = PoolManager.Pools["Particles"].group;
            PoolManager.Pools["Particles"].Despawn(particles);
        }
    }
}
