/*
 * A durative spell that posts "FastHarvestSpellStarted" when cast and "FastHarvestSpellEnded" when
 * it ends, passing itself as the data so listeners can read timeMultiplier.
 */
using UnityEngine;

public class FastHarvestSpell : DurativeSpell {
    
    public float timeMultiplier = 0.5f;

    /// <summary>
    /// Calling base.OnStart builds the duration timer before the spell type is set.
    /// </summary>
    protected override void OnStart() {
        base.OnStart();
        SpellType = SPELL_TYPE.FAST_HARVEST;
    }
    
    protected override void ApplySpellEffect() {
        NotificationCenter.DefaultCenter.PostNotification(
            NotificationCenter.Notification.Create(gameObject, "FastHarvestSpellStarted", this));
    }
    
    protected override void RemoveSpellEffect() {
        NotificationCenter.DefaultCenter.PostNotification(
            NotificationCenter.Notification.Create(gameObject, "FastHarvestSpellEnded", this));
    }
}
