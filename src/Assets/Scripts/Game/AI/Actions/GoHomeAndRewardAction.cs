/// <summary>
/// Action for a Worker to go home and hand over a reward.
/// </summary>
public class GoHomeAndRewardAction : AbstractWorkerAction {
    /// <summary>
    /// The reward to hand over.
    /// </summary>
    private ResourceContainer reward;

    /// <summary>
    /// Private constructor, use static FromReward method instead.
    /// </summary>
    private GoHomeAndRewardAction() {

    }

    /// <summary>
    /// Creates a worker to go back to the shack and hand over a reward.
    /// </summary>
    /// <param name="reward">The reward to hand over.</param>
    /// <returns>A new <see cref="GoHomeAndRewardAction"/> instance.</returns>
    public static GoHomeAndRewardAction FromReward(ResourceContainer reward) {
        return new GoHomeAndRewardAction() {
            reward = reward
        };
    }

    /// <summary>
    /// Implementation of <see cref="AbstractAction.FillQueue"/>.
    /// </summary>
    protected override void FillQueue() {

        // Order: busy, 0.1 s pause, show, take the reward so the outfit shows it, idle pose for a
        // random 0.2 to 0.4 s, walk home, hide, hand over, idle.
        IdleWorkerMicroAction a = IdleWorkerMicroAction.NonIdle(Worker);
        WaitWorkerMicroAction b = WaitWorkerMicroAction.Time(0.1f);
        ShowHideWorkerMicroAction c = ShowHideWorkerMicroAction.Show(Worker);
        WorkerObtainRewardMicroAction d = WorkerObtainRewardMicroAction.FromReward(Worker, reward);
        WorkerAnimationMicroAction e = WorkerAnimationMicroAction.FromAminationType(Worker, WORKER_ANIMATION_TYPE.IDLE);
        WaitWorkerMicroAction f = WaitWorkerMicroAction.RandomTime(0.2f, 0.4f);
        WorkerAnimationMicroAction g = WorkerAnimationMicroAction.FromAminationType(Worker, WORKER_ANIMATION_TYPE.WALK);
        // Worker.HomeVertex is read when Perform fills the queue, so it must be set on the Worker
        // by then.
        WalkWorkerMicroAction i = WalkWorkerMicroAction.FromActualTo(GraphWalker, Worker.HomeVertex);
        // The worker is hidden at the home vertex before the reward is handed over.
        ShowHideWorkerMicroAction j = ShowHideWorkerMicroAction.Hide(Worker);
        WorkerHandRewardOverMicroAction k = WorkerHandRewardOverMicroAction.Create(Worker);
        IdleWorkerMicroAction l = IdleWorkerMicroAction.Idle(Worker);
        AddMicroAction(a);
        AddMicroAction(b);
        AddMicroAction(c);
        AddMicroAction(d);
        AddMicroAction(e);
        AddMicroAction(f);
        AddMicroAction(g);
        AddMicroAction(i);
        AddMicroAction(j);
        AddMicroAction(k);
        AddMicroAction(l);
    }
}
