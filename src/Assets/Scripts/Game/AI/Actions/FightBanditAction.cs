using UnityEngine;

/// <summary>
/// Action for a Bandit to fight a worker.
/// </summary>
public class FightBanditAction : AbstractBanditAction {

    private Transform targetTransform;

    private IMicroActionTask task;

    /// <summary>
    /// Private constructor, use static Create method instead.
    /// </summary>
    private FightBanditAction() {

    }

    /// <summary>
    /// Creates a new battle instance for a <see cref="Bandit"/> against a <see cref="Worker"/>.
    /// </summary>
    /// <param name="targetTransform">The target the bandit will attack.</param>
    /// <param name="task">The task the bandit will urgently need to do.</param>
    /// <returns>A new <see cref="FightBanditAction"/> instance.</returns>
    public static FightBanditAction Create(Transform targetTransform, IMicroActionTask task) {
        // Create is the only way to build one, so target and task are in place before any Perform.
        return new FightBanditAction() {
            targetTransform = targetTransform,
            task = task
        };
    }

    /// <summary>
    /// Implementation of <see cref="AbstractAction.FillQueue"/>.
    /// </summary>
    protected override void FillQueue() {
        // The bandit turns to the target, starts the fight animation, then waits on the task, so
        // this action finishes only when the task does.
        RotateToTaskMicroAction a = RotateToTaskMicroAction.Create(Bandit.transform, targetTransform);
        BanditAnimationMicroAction b = BanditAnimationMicroAction.FromAminationType(Bandit, BANDIT_ANIMATION_TYPE.FIGHT);
        WaitForTaskMicroAction c = WaitForTaskMicroAction.Create(task);
        AddMicroAction(a);
        AddMicroAction(b);
        AddMicroAction(c);
    }
}
