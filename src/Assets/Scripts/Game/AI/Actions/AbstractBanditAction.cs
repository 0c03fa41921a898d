/// <summary>
/// Abstract implementation of <see cref="IBanditAction"/>.
/// </summary>
public abstract class AbstractBanditAction : AbstractAction, IBanditAction {
    /// <summary>
    /// The <see cref="GraphWalker"/> of the <see cref="Worker"/>.
    /// </summary>
    private GraphWalker graphWalker;

    /// <summary>
    /// Property for the <see cref="GraphWalker"/>
    /// </summary>
    public GraphWalker GraphWalker {
        // Subclasses read this in FillQueue, so it must be set before Perform.
        get {
            return graphWalker;
        }
        set {
            graphWalker = value;
        }
    }

    /// <summary>
    /// The <see cref="Bandit"/> object.
    /// </summary>
    private Bandit bandit;

    /// <summary>
    /// The <see cref="Bandit"/> object.
    /// </summary>
    public Bandit Bandit {
        // Subclasses pass this to their micro actions while filling the queue, so it must be set
        // before Perform.
        get {
            return bandit;
        }
        set {
            bandit = value;
        }
    }

    /// <summary>
    /// Implementation of <see cref="IBanditAction.Perform"/>.
    /// </summary>
    void IBanditAction.Perform() {
        // Explicit interface members forward to the base class, so callers holding an
        // IBanditAction reach the same queue as callers holding the class.
        Perform();
    }

    /// <summary>
    /// Implementation of <see cref="IBanditAction.Stop"/>.
    /// </summary>
    void IBanditAction.Stop() {
        Stop();
    }

    /// <summary>
    /// Implementation of <see cref="IBanditAction.OnUpdate"/>.
    /// </summary>
    void IBanditAction.OnUpdate() {
        OnUpdate();
    }

    /// <summary>
    /// Implementation of <see cref="IBanditAction.ActionDone"/>.
    /// </summary>
    event WorkerActionHandler IBanditAction.ActionDone {
        // Subscriptions go to the base ActionDone event, so one raise reaches handlers added
        // through the interface or the class.
        add {
            ActionDone += value;
        }
        remove {
            ActionDone -= value;
        }
    }

    /// <summary>
    /// Implementation of <see cref="IBanditAction.ActionStopped"/>.
    /// </summary>
    event WorkerActionHandler IBanditAction.ActionStopped {
        add {
            ActionStopped += value;
        }
        remove {
            ActionStopped -= value;
        }
    }
}
