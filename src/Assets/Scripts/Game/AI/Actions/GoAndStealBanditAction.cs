using UnityEngine;

/// <summary>
/// Action for a Bandit to go to the Shack, fight and steal time from it or the user.
/// </summary>
public class GoAndStealBanditAction : AbstractBanditAction {
    /// <summary>
    /// The amount the bandit should steal.
    /// </summary>
    private float amountToSteal;

    /// <summary>
    /// Private constructor, use static FromStealAmount method instead.
    /// </summary>
    private GoAndStealBanditAction() {

    }

    /// <summary>
    /// Creates a <see cref="GoAndStealBanditAction"/> for PlayerTime or ShackTime.
    /// </summary>
    /// <param name="amountToSteal">The amount to steal.</param>
    /// <returns>A new <see cref="GoAndStealBanditAction"/> instance.</returns>
    public static GoAndStealBanditAction FromStealAmount(float amountToSteal) {
        // Create through this method so the steal amount is set before Perform.
        return new GoAndStealBanditAction() {
            amountToSteal = amountToSteal
        };
    }

    /// <summary>
    /// Implementation of <see cref="AbstractAction.FillQueue"/>.
    /// </summary>
    protected override void FillQueue() {
        // The walk animation is set before walking so the bandit moves with it.
        BanditAnimationMicroAction a = BanditAnimationMicroAction.FromAminationType(Bandit, BANDIT_ANIMATION_TYPE.WALK);
        // The shack's vertex and transform are read when Perform fills the queue, not when the
        // action is created.
        WalkWorkerMicroAction b = WalkWorkerMicroAction.FromActualTo(GraphWalker, ObjectManager.Shack.Vertex);
        RotateToTaskMicroAction c = RotateToTaskMicroAction.Create(Bandit.transform, ObjectManager.Shack.transform);
        BanditAnimationMicroAction d = BanditAnimationMicroAction.FromAminationType(Bandit, BANDIT_ANIMATION_TYPE.FIGHT);
        // Stealing happens only after arriving, turning and starting the fight animation; the
        // stolen-time step runs last, after the steal completes.
        StealTimeMicroAction e = StealTimeMicroAction.FromAmount(amountToSteal);
        BanditStoleTimeMicroAction f = BanditStoleTimeMicroAction.Create(Bandit);
        AddMicroAction(a);
        AddMicroAction(b);
        AddMicroAction(c);
        AddMicroAction(d);
        AddMicroAction(e);
        AddMicroAction(f);
    }
}
