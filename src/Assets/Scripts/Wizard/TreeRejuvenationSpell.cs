/*
 * An instant spell that posts a "RejuvenateTrees" notification with no data each time it is cast;
 * cancelling is inherited and does nothing.
 */
using UnityEngine;

public class TreeRejuvenationSpell : InstantaneousSpell {

    protected override void OnStart() {
        base.OnStart();
        SpellType = SPELL_TYPE.TREE_REJUVENATION;
    }
    
    public override void CastSpell() {
        NotificationCenter.DefaultCenter.PostNotification(
            NotificationCenter.Notification.Create(gameObject, "RejuvenateTrees"));
    }
}
