/*
 * A spell whose effect lasts spellDuration units of SpellTime. CastSpell applies the effect and
 * starts the timer, and OnUpdate advances the timer by SpellTime.tpf. When time runs out, or when
 * the spell is cancelled while active, the effect is removed and the timer is reset.
 */
using UnityEngine;

public abstract class DurativeSpell : AbstractSpell {

    public float spellDuration = 60f;
    private Timer timer;

    public override float SpellTimeDuration {
        get {
            return spellDuration;
        }
    }

    /// <summary>
    /// This reflects the timer created in OnStart, which is active from cast until expiry or
    /// cancel.
    /// </summary>
    public bool IsActive {
        get { return timer.Active; }
    }
    
    public override void CastSpell() {
        ApplySpellEffect();
        timer.Active = true;
    }

    public override void CancelSpell() {
        if (timer.Active) {
            SpellDurationEnds();
            // This explicit stop is needed because only time-up switches the timer off on its own
            // (AutoOff).
            timer.Active = false;
        }
    }
    
    protected override void OnStart() {
        timer = new Timer();
        // The duration is read once at start, so changing spellDuration later does not affect this
        // timer.
        timer.Time = SpellTimeDuration;
        timer.AutoOff = true;
        timer.TimeIsUpEvent += SpellDurationEnds;
        timer.Active = false;
        timer.UpdatingMono = this;
    }

    protected override void OnUpdate() {
        timer.Update(Services.SpellTime.tpf);
    }

    protected abstract void ApplySpellEffect();

    protected abstract void RemoveSpellEffect();

    private void SpellDurationEnds() {
        RemoveSpellEffect();
        timer.ResetTime();
    }
}
