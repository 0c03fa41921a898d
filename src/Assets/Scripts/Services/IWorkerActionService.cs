/// <summary>
/// Creates worker actions for a level request source, whose time GetTimeToPerform gives, and
/// go-home actions, idle or with a reward.
/// </summary>
public interface IWorkerActionService {

    float GetTimeToPerform(LevelControl.ILevelControlRequestSource source);

    IWorkerAction CreateWorkerAction(LevelControl.ILevelControlRequestSource source);

    IWorkerAction CreateIdleGoHomeAction(float delay, bool foreverNonIdle);

    IWorkerAction CreateGoHomeAndRewardAction(ResourceContainer reward);
}
