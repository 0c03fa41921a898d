/*
 * A durative spell that posts "CheaperRequirementsSpellStarted" when cast and
 * "CheaperRequirementsSpellEnded" when it ends, passing itself as the data. Requirement
 * ResourceContainers read priceMultiplier from that data to scale their costs, and restore them on
 * the end notification.
 */
using UnityEngine;

public class CheaperRequirementsSpell : DurativeSpell {

    /// <summary>
    /// For example, 0.5 halves each cost after rounding, so 7 becomes 4 and 5 becomes 2.
    /// </summary>
    public float priceMultiplier = 0.5f;

    protected override void OnStart() {
        // base.OnStart runs first so the duration timer exists before the spell is used.
        base.OnStart();
        SpellType = SPELL_TYPE.CHEAPER_REQUIREMENTS;
    }
    
    protected override void ApplySpellEffect() {
        NotificationCenter.DefaultCenter.PostNotification(
            NotificationCenter.Notification.Create(gameObject, "CheaperRequirementsSpellStarted", this));
    }

    protected override void RemoveSpellEffect() {
        NotificationCenter.DefaultCenter.PostNotification(
            NotificationCenter.Notification.Create(gameObject, "CheaperRequirementsSpellEnded", this));
    }
}
