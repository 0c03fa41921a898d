/*
 * A do-nothing IWorkerActionService: every Create method returns null and GetTimeToPerform returns
 * 0. The static using of LevelControl lets ILevelControlRequestSource be named without
 * qualification.
 */
using UnityEngine;
using static LevelControl;

public class WorkerActionServiceNull : IWorkerActionService {

    private WorkerActionServiceNull() {}

    public static WorkerActionServiceNull Create() {
        return new WorkerActionServiceNull();
    }

    public IWorkerAction CreateWorkerAction(ILevelControlRequestSource source) {
        return null;
    }

    public IWorkerAction CreateIdleGoHomeAction(float delay, bool foreverNonIdle) {
        return null;
    }

    /// <summary>
    /// Reporting 0 means any time computed from this service adds no delay.
    /// </summary>
    public float GetTimeToPerform(ILevelControlRequestSource source) {
        return 0f;
    }

    public IWorkerAction CreateGoHomeAndRewardAction(ResourceContainer reward) {
        return null;
    }

    public IWorkerAction CreateHuntAndFightAction(ILevelControlRequestSource source, GraphWalker targetWalker) {
        return null;
    }

    public IWorkerAction CreateWaitForReachableAndGoHome(GraphVertex vertexToBeReachable) {
        return null;
    }
}
