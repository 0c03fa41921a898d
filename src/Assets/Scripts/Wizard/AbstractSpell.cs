/*
 * The base class for spells. Subclasses supply the duration, cast and cancel logic. Unity's Start
 * and Update are private here and forward to the virtual OnStart and OnUpdate, which is where
 * subclasses hook in. SpellType holds the enum's default value until a subclass sets it, typically
 * in OnStart.
 */
using UnityEngine;

public abstract class AbstractSpell : MonoBehaviour {

    public abstract float SpellTimeDuration { get; }

    private SPELL_TYPE type;
    public SPELL_TYPE SpellType {
        get { return type; }
        protected set { type = value; }
    }

    public abstract void CastSpell();

    public abstract void CancelSpell();

    #region MonoBehaviour

    private void Start() {
        OnStart();
    }

    protected virtual void OnStart() {}

    private void Update() {
        OnUpdate();
    }

    protected virtual void OnUpdate() {}

    #endregion
}
