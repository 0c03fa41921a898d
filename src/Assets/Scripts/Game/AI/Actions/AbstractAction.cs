using System.Collections.Generic;

/// <summary>
/// Abstract implementation of an action.
/// </summary>
public abstract class AbstractAction {
    /// <summary>
    /// Event for when this action is done.
    /// </summary>
    public event WorkerActionHandler ActionDone;

    /// <summary>
    /// Event handler for when this action is stopped.
    /// </summary>
    public event WorkerActionHandler ActionStopped;

    /// <summary>
    /// Triggers the done event.
    /// </summary>
    private void TriggerActionDone() {
        if (ActionDone != null) {
            ActionDone();
        }
    }

    /// <summary>
    /// Triggers the stooped event.
    /// </summary>
    private void TriggerActionStopped() {
        if (ActionStopped != null) {
            ActionStopped();
        }
    }

    /// <summary>
    /// The queue of micro actions.
    /// </summary>
    private Queue<IWorkerMicroAction> actionQueue;

    /// <summary>
    /// The current micro action.
    /// </summary>
    private IWorkerMicroAction currentMicroAction;

    /// <summary>
    /// Abstract method that provides the Implementing classes with a way to fill the MicroActionQueue.
    /// </summary>
    protected abstract void FillQueue();

    /// <summary>
    /// Enqueues a WorkerMicroAction to the ActionQueue.
    /// </summary>
    /// <param name="microAction">The WorkerMicroAction to enqueue.</param>
    protected void AddMicroAction(IWorkerMicroAction microAction) {
        actionQueue.Enqueue(microAction);
    }

    /// <summary>
    /// Performns the first WorkerMicroAction and waits for the WorkerMicroActionDone event.
    /// </summary>
    public void Perform() {
        // A fresh queue on every Perform, so micro actions left from an earlier run are dropped
        // and FillQueue always starts from empty.
        actionQueue = new Queue<IWorkerMicroAction>();
        FillQueue();
        RunNextEnqueuedAction();
    }

    /// <summary>
    /// Runs the next WorkerMicroAction or calls the ActionDone event, if there are no more actions.
    /// </summary>
    private void RunNextEnqueuedAction() {
        // If FillQueue added nothing, ActionDone is raised at once, synchronously inside Perform.
        if (actionQueue.Count > 0) {
            currentMicroAction = actionQueue.Dequeue();
            // The current micro action's done event starts the next one, so the sequence moves on
            // only when each step reports completion, in enqueue order.
            currentMicroAction.WorkerMicroActionDone += RunNextEnqueuedAction;
            currentMicroAction.Perform();
        } else {
            TriggerActionDone();
        }
    }

    /// <summary>
    /// Stops all actions and clears the action queue.
    /// </summary>
    public void Stop() {
        // Clearing first keeps queued micro actions from starting after the current one ends.
        actionQueue.Clear();
        // ActionStopped waits for the running micro action to report it has stopped; with none
        // running it is raised at once.
        if (currentMicroAction != null) {
            currentMicroAction.WorkerMicroActionStopped += TriggerActionStopped;
            currentMicroAction.Stop();
        } else {
            TriggerActionStopped();
        }
    }

    /// <summary>
    ///  Calls the Worker microactions update.
    /// </summary>
    public void OnUpdate() {
        // Nothing runs before the first micro action is dequeued.
        if (currentMicroAction != null) {
            currentMicroAction.OnUpdate();
        }
    }
}
