/// <summary>
/// Abstract implementation of <see cref="IWorkerAction"/>.
/// </summary>
public abstract class AbstractWorkerAction : AbstractAction, IWorkerAction {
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
    /// The <see cref="Worker"/> object.
    /// </summary>
    private Worker worker;

    /// <summary>
    /// The <see cref="Worker"/> object.
    /// </summary>
    public Worker Worker {
        // Subclasses pass this to their micro actions while filling the queue, so it must be set
        // before Perform.
        get {
            return worker;
        }
        set {
            worker = value;
        }
    }

    /// <summary>
    /// Implementation of <see cref="IWorkerAction.Perform"/>.
    /// </summary>
    void IWorkerAction.Perform() {
        // Explicit interface members forward to the base class, so callers holding an
        // IWorkerAction reach the same queue as callers holding the class.
        Perform();
    }

    /// <summary>
    /// Implementation of <see cref="IWorkerAction.Stop"/>.
    /// </summary>
    void IWorkerAction.Stop() {
        Stop();
    }

    /// <summary>
    /// Implementation of <see cref="IWorkerAction.OnUpdate"/>.
    /// </summary>
    void IWorkerAction.OnUpdate() {
        OnUpdate();
    }

    /// <summary>
    /// Implementation of <see cref="IWorkerAction.ActionDone"/>.
    /// </summary>
    event WorkerActionHandler IWorkerAction.ActionDone {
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
    /// Implementation of <see cref="IWorkerAction.ActionStopped"/>.
    /// </summary>
    event WorkerActionHandler IWorkerAction.ActionStopped {
        add {
            ActionStopped += value;
        }
        remove {
            ActionStopped -= value;
        }
    }
}
