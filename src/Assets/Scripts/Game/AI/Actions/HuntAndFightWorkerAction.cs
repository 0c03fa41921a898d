/// <summary>
/// Action for a worker to hunt and fight a <see cref="IMicroActionTask"/>.
/// </summary>
public class HuntAndFightWorkerAction : AbstractWorkerAction {
    /// <summary>
    /// The walker of the task.
    /// </summary>
    private GraphWalker targetWalker;

    /// <summary>
    /// The actual task we are fighting.
    /// </summary>
    private IMicroActionTask task;

    /// <summary>
    /// The time the fight lasts.
    /// </summary>
    private float fightTime;

    /// <summary>
    /// Private constructor, use the static Create method instead.
    /// </summary>
    private HuntAndFightWorkerAction() {

    }

    /// <summary>
    /// Creates a new instace of a reward hunting action, calling it.
    /// </summary>
    /// <param name="task">The actual task (or mirror).</param>
    /// <param name="targetWalker">The GraphWalker target.</param>
    /// <param name="fightTime">The time to spend fighting.</param>
    /// <returns>A new <see cref="HuntAndFightWorkerAction"/> instance.</returns>
    public static HuntAndFightWorkerAction Create(IMicroActionTask task, GraphWalker targetWalker, float fightTime) {
        return new HuntAndFightWorkerAction() {
            task = task,
            targetWalker = targetWalker,
            fightTime = fightTime
        };
    }

    /// <summary>
    /// Implementation of <see cref="AbstractAction.FillQueue"/>.
    /// </summary>
    protected override void FillQueue() {
        IdleWorkerMicroAction a = IdleWorkerMicroAction.NonIdle(Worker);
        ShowHideWorkerMicroAction b = ShowHideWorkerMicroAction.Show(Worker);
        WorkerAnimationMicroAction c = WorkerAnimationMicroAction.FromAminationType(Worker, WORKER_ANIMATION_TYPE.WALK);
        // Hunting instead of a plain walk because the target walker can move; the destination is
        // the walker, not a fixed vertex.
        HuntWalkerMicroAction d = HuntWalkerMicroAction.HuntFromActual(GraphWalker, targetWalker);
        // Marked started only once the hunt has caught up, not during the chase.
        TaskDoneHousedMicroAction e = TaskDoneHousedMicroAction.Started(task, Worker);
        // Turns toward where the target walker is after the hunt, not where it was when the action
        // began.
        RotateToTaskMicroAction f = RotateToTaskMicroAction.Create(Worker.transform, targetWalker.transform);
        WorkerAnimationMicroAction g = WorkerAnimationMicroAction.FromAminationType(Worker, WORKER_ANIMATION_TYPE.FIGHT);
        // The fight lasts a fixed fightTime; unlike GoHandleTaskAction there is no branch that
        // waits on the task itself.
        WaitWorkerMicroAction i = WaitWorkerMicroAction.TimeWithProgressAndNearlyDoneEvent(fightTime, task.ProgressParent, task, Worker);
        // The sequence ends at Done; idle state and animation stay as the fight left them.
        TaskDoneHousedMicroAction j = TaskDoneHousedMicroAction.Done(task, Worker);
        AddMicroAction(a);
        AddMicroAction(b);
        AddMicroAction(c);
        AddMicroAction(d);
        AddMicroAction(e);
        AddMicroAction(f);
        AddMicroAction(g);
        AddMicroAction(i);
        AddMicroAction(j);
    }
}
