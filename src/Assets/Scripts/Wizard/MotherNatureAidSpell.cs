/*
 * A durative spell with no settings of its own. It posts "MotherNatureAidSpellStarted" when cast
 * and "MotherNatureAidSpellEnded" when its timer runs out or it is cancelled while active, passing
 * itself as the data.
 */
using UnityEngine;

public class MotherNatureAidSpell : DurativeSpell {

    protected override void OnStart() {
        // Calling base.OnStart builds the duration timer first.
        base.OnStart();
        SpellType = SPELL_TYPE.MOTHER_NATURE_AID;
    }

    protected override void ApplySpellEffect() {
        NotificationCenter.DefaultCenter.PostNotification(
            NotificationCenter.Notification.Create(gameObject, "MotherNatureAidSpellStarted", this));
    }

    protected override void RemoveSpellEffect() {
        NotificationCenter.DefaultCenter.PostNotification(
            NotificationCenter.Notification.Create(gameObject, "MotherNatureAidSpellEnded", this));
    }
}
