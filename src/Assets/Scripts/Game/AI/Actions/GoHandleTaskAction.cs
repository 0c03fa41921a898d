/// <summary>
/// Action for a Worker to handle a task.
/// </summary>
public class GoHandleTaskAction : AbstractWorkerAction {
    /// <summary>
    /// The GraphVertex target position.
    /// </summary>
    private GraphVertex target;

    /// <summary>
    /// The task to handle.
    /// </summary>
    private IMicroActionTask task;

    /// <summary>
    /// The animation type to use when handling the task.
    /// </summary>
    private WORKER_ANIMATION_TYPE animationType;

    /// <summary>
    /// The time this action lasts.
    /// </summary>
    private float workTime;

    /// <summary>
    /// Private constructor, use static Create method instead.
    /// </summary>
    private GoHandleTaskAction() {

    }

    /// <summary>
    /// Creates a worker to handle a task.
    /// </summary>
    /// <param name="task">The task to handle.</param>
    /// <param name="target">The target of the task, generally a worker vertex.</param>
    /// <param name="workTime">The time this action should last.</param>
    /// <param name="animType">What animation working worker should play.</param>
    /// <returns>A new fresh <see cref="GoHandleTaskAction"/> instance.</returns>
    public static GoHandleTaskAction Create(IMicroActionTask task, GraphVertex target, float workTime, WORKER_ANIMATION_TYPE animType) {
        return new GoHandleTaskAction() {
            task = task,
            target = target,
            animationType = animType,
            workTime = workTime
        };
    }

    /// <summary>
    /// Implementation of <see cref="AbstractAction.FillQueue"/>.
    /// </summary>
    protected override void FillQueue() {
        // All micro actions are built up front, but only one of the two wait branches is enqueued;
        // the other is discarded.
        IdleWorkerMicroAction a = IdleWorkerMicroAction.NonIdle(Worker);
        ShowHideWorkerMicroAction b = ShowHideWorkerMicroAction.Show(Worker);
        WorkerAnimationMicroAction c = WorkerAnimationMicroAction.FromAminationType(Worker, WORKER_ANIMATION_TYPE.WALK);
        WalkWorkerMicroAction d = WalkWorkerMicroAction.FromActualTo(GraphWalker, target);
        // Turning happens after the walk ends, so the worker faces the task from the target
        // vertex.
        RotateToTaskMicroAction e = RotateToTaskMicroAction.Create(Worker, task);
        WorkerAnimationMicroAction f = WorkerAnimationMicroAction.FromAminationType(Worker, animationType);
        TaskDoneHousedMicroAction g = TaskDoneHousedMicroAction.Started(task, Worker);
        // Reads task.ProgressParent at fill time, so task must be non-null even when this branch
        // is not used.
        WaitWorkerMicroAction i = WaitWorkerMicroAction.TimeWithProgressAndNearlyDoneEvent(workTime, task.ProgressParent, task, Worker);
        WaitForTaskMicroAction j = WaitForTaskMicroAction.Create(task);
        WaitWorkerMicroAction k = WaitWorkerMicroAction.RandomTime(0.25f, 0.5f);
        TaskDoneHousedMicroAction l = TaskDoneHousedMicroAction.Done(task, Worker);
        IdleWorkerMicroAction m = IdleWorkerMicroAction.Idle(Worker);
        WorkerAnimationMicroAction n = WorkerAnimationMicroAction.FromAminationType(Worker, WORKER_ANIMATION_TYPE.IDLE);
        AddMicroAction(a);
        AddMicroAction(b);
        AddMicroAction(c);
        AddMicroAction(d);
        AddMicroAction(e);
        AddMicroAction(f);
        AddMicroAction(g);
        // A task that wants to be waited on holds the worker until it reports done, then a random
        // 0.25 to 0.5 s pause; otherwise the worker works a fixed workTime with progress shown.
        if (task.WaitOnMe()) {
            AddMicroAction(j);
            AddMicroAction(k);
        } else {
            AddMicroAction(i);
        }
        // Done, back to idle and the idle animation run on both branches.
        AddMicroAction(l);
        AddMicroAction(m);
        AddMicroAction(n);
    }
    

}
