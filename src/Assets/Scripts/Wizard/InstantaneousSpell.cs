/*
 * The base class for spells with an immediate effect: it reports a fixed duration of 0.1,
 * cancelling does nothing, and it has no per-frame work. Subclasses implement only CastSpell and
 * set their type.
 */
using UnityEngine;

public abstract class InstantaneousSpell : AbstractSpell {

    public override float SpellTimeDuration {
        get {
            return 0.1f;
        }
    }

    public override void CancelSpell() {}

    #region MonoBehaviour

    /// <summary>
    /// This is empty, so subclasses that call base.OnStart get nothing from it.
    /// </summary>
    protected override void OnStart() {}

    protected override void OnUpdate() {}

    #endregion
}
