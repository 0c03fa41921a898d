using System;
using UnityEngine;

/// <summary>
/// These attributes make Unity add the components, so the lazy GetComponent lookups below find
/// them.
/// </summary>
[RequireComponent(typeof(WorkerAnimator))]
[RequireComponent(typeof(WorkerBehavior))]
[RequireComponent(typeof(WorkingOutfit))]
[RequireComponent(typeof(GraphWalker))]
public class Worker : MonoBehaviour {
    private WORKER_TYPE type = WORKER_TYPE.WORKER;

    private bool hidden = false;

    public WORKER_TYPE Type {
        get {
            return type;
        }
        set {
            type = value;
        }
    }

    /// <summary>
    /// The hidden state of the worker.
    /// </summary>
    public bool Hidden {
        get {
            return hidden;
        }
        // Changed only by Show and Hide, which post their notification only when the state
        // actually flips.
        private set {
            hidden = value;
        }
    }

    private bool idle = true;

    /// <summary>
    /// Property for the current idle state.
    /// </summary>
    /// <value><c>true</c>, if the worker is idle; otherwise, <c>false</c>.</value>
    public bool Idle {
        get {
            return idle;
        }
        // Posts on every assignment, even when the value does not change, so listeners can get
        // repeated WorkerIdle or WorkerNonIdle.
        set {
            idle = value;
            if (idle) {
                NotificationCenter.DefaultCenter.PostNotification(gameObject, "WorkerIdle", this);
            } else {
                NotificationCenter.DefaultCenter.PostNotification(gameObject, "WorkerNonIdle", this);
            }
        }
    }

    /// <summary>
    /// The worker's GraphWalker object.
    /// </summary>
    private GraphWalker walker;

    /// <summary>
    /// Property for the GraphWalker
    /// </summary>
    public GraphWalker Walker {
        get {
            if (walker == null) {
                walker = GetComponent<GraphWalker>();
            }
            // The time service is reassigned on every access, so the walker always uses the
            // workers' walk clock.
            walker.TimeService = Services.WorkersWalk;
            return walker;
        }
    }

    /// <summary>
    /// The worker's WorkerAnimator
    /// </summary>
    private WorkerAnimator animator;
    
    /// <summary>
    /// Property fot the WorkerAnimator.
    /// </summary>
    private WorkerAnimator Animator {
        get {
            if (animator == null) {
                animator = GetComponent<WorkerAnimator>();
            }
            return animator;
        }
    }

    /// <summary>
    /// The worker's WorkingOutfit.
    /// </summary>
    private WorkingOutfit outfit;

    /// <summary>
    /// Property for the WorkingOutfit.
    /// </summary>
    private WorkingOutfit Outfit {
        get {
            if (outfit == null) {
                outfit = GetComponent<WorkingOutfit>();
            }
            return outfit;
        }
    }

    /// <summary>
    /// The WorkerBehavior object.
    /// </summary>
    private WorkerBehavior behavior;

    /// <summary>
    /// Property for the WorkerBehavior.
    /// </summary>
    private WorkerBehavior Behavior {
        get {
            if (behavior == null) {
                // The behavior's Worker back-reference is set on first lookup, so the behavior
                // must first be reached through this property.
                behavior = GetComponent<WorkerBehavior>();
                behavior.Worker = this;
            }
            return behavior;
        }
    }
    
    public GameObject modelGO;

    private GraphVertex homeVertex;

    public GraphVertex HomeVertex {
        get {
            return homeVertex;
        }
        set {
            homeVertex = value;
        }
    }

    /// <summary>
    /// Init goes through Behavior, which also wires the back-reference before Init runs.
    /// </summary>
    void Start() {
        Behavior.Init();
    }

    public void SendToAction(LevelControl.ILevelControlRequestSource source) {
        Behavior.SendToAction(source);
    }

    public void IdleWaitAndGoHome(float delay) {
        Behavior.IdleWaitAndGoHome(delay);
    }

    public void GoHomeAndReward(ResourceContainer reward) {
        Behavior.GoHomeAndReward(reward);
    }

    public void ClearAllActions() {
        Behavior.ClearAllActions();
    }

    /***
     * Create a gadget which allows canceling.
     * */
    public void CreateCancelWorkerGadget() {
        Behavior.CreateCancelWorkerGadget();
    }

    /***
     * Request a cancel
     * */
    public void RequestCancel() {
        Behavior.RequestCancel();
    }

    /// <summary>
    /// Show this worker.
    /// </summary>
    public void Show() {
        // Any carried-reward outfit is cleared on show.
        modelGO.SetActive(true);
        if (Outfit != null) {
            Outfit.ShowNone();
        }
        // WorkerShown is posted only on a real transition from hidden.
        if (Hidden) {
            Hidden = false;
            NotificationCenter.DefaultCenter.PostNotification(gameObject, "WorkerShown");
        }
    }

    /// <summary>
    /// Hide this instance.
    /// </summary>
    public void Hide() {
        modelGO.SetActive(false);
        // WorkerHidden is posted only on a real transition to hidden.
        if (!Hidden) {
            Hidden = true;
            NotificationCenter.DefaultCenter.PostNotification(gameObject, "WorkerHidden");
        }
    }

    /// <summary>
    /// Animate this worker.
    /// </summary>
    /// <param name="type">The animation type to use.</param>
    public void Animate(WORKER_ANIMATION_TYPE type) {
        Animator.Animate(type);
    }

    /// <summary>
    /// Take a reward to display it.
    /// </summary>
    /// <param name="reward">The reward to display.</param>
    public void ObtainReward(ResourceContainer reward) {
        // One ResourceContainer per GameObject is reused; the copy overwrites any earlier reward.
        ResourceContainer rc = gameObject.GetComponent<ResourceContainer>();
        if (rc == null) {
            rc = gameObject.AddComponent<ResourceContainer>();
        }
        ResourceContainer.Copy(reward, rc);
        ShowRewardOutfit(rc);
    }

    /// <summary>
    /// Calls the LevelControl to hand the reward over to the player.
    /// </summary>
    public void HandRewardOver() {
        ResourceContainer rc = gameObject.GetComponent<ResourceContainer>();
        // Does nothing when no reward was obtained; the container is destroyed after the
        // hand-over.
        if (rc != null) {
            ObjectManager.LevelControl.Reward(rc, ObjectManager.Shack.transform);
            DestroyReward();
        }
    }

    /// <summary>
    /// Destroys the reward, if it was construted.
    /// </summary>
    private void DestroyReward() {
        ResourceContainer rc = gameObject.GetComponent<ResourceContainer>();
        if (rc != null) {
            Destroy(rc);
        }
    }

    /// <summary>
    /// Shows one outfit only, checked in the order Food, Wood, Gold, Mana. Example: Food 0, Wood 3,
    /// Gold 5 shows wood. All zero leaves the outfit unchanged.
    /// </summary>
    private void ShowRewardOutfit(ResourceContainer myReward) {
        if (Outfit == null) { return; }

        if (myReward.Food > 0) {
            Outfit.ShowFood();
            return;
        }
        if (myReward.Wood > 0) {
            Outfit.ShowWood();
            return;
        }
        if (myReward.Gold > 0) {
            Outfit.ShowGold();
            return;
        }
        if (myReward.Mana > 0) {
            Outfit.ShowMana();
            return;
        }
    }
    
    /// <summary>
    /// Called from poolmanager to despawn this instance.
    /// </summary>
    private void OnDespawned() {
        // On despawn the walker stops, any carried reward is dropped and the behavior cleaned up,
        // so a pooled instance starts fresh.
        Walker.Stop = true;
        DestroyReward();
        Behavior.CleanUp();
    }
    /// <summary>
    /// Called from PoolManager to spawn this instance.
    /// </summary>
    private void OnSpawned() {
        // Posts WorkerIdle on every spawn from the pool.
        Idle = true;
    }
}
