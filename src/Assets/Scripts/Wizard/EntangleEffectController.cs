/*
 * Plays a pooled entangle effect in three timed phases (start, idle and end), each with its own
 * animation and a Timer driven by SpellTime. Enabling the object begins the start phase; its timer
 * triggers idle, idle triggers end, and the end timer despawns the object into the "Particles"
 * pool. One-shot emitters run from 0.1 s to 0.2 s after enable. Permanent emitters switch on at
 * 0.1 s and off 0.1 s after the end phase begins. HideEffect skips straight to the end phase.
 */
using UnityEngine;
using System.Collections;

public class EntangleEffectController : MonoBehaviour {
    public Animation anim;
    public string startAnimName;
    public string idleAnimName;
    public string endAnimName;
    public ParticleEmitter[] oneShots;
    public ParticleEmitter[] permanents;
    private Timer startTimer;
    public float startDuration = 1f;
    private Timer idleTimer;
    public float idleDuration = 1f;
    private Timer endTimer;
    public float endDuration = 1f;

    /// <summary>
    /// The timers are built here because OnEnable, which starts the first one, runs after Awake;
    /// durations are read only once, so later changes to the duration fields have no effect.
    /// </summary>
    private void Awake() {
        startTimer = new Timer();
        startTimer.Time = startDuration;
        startTimer.AutoOff = true;
        startTimer.TimeIsUpEvent += MakeIdle;
        startTimer.Active = false;

        idleTimer = new Timer();
        idleTimer.Time = idleDuration;
        idleTimer.AutoOff = true;
        idleTimer.TimeIsUpEvent += MakeEnd;
        idleTimer.Active = false;

        endTimer = new Timer();
        endTimer.Time = endDuration;
        endTimer.AutoOff = true;
        endTimer.TimeIsUpEvent += Despawn;
        endTimer.Active = false;
    }

    /// <summary>
    /// The phases advance by SpellTime, so pausing or slowing spell time stretches them, while the
    /// emitter coroutines wait on Unity's scaled time instead.
    /// </summary>
    private void Update() {
        startTimer.Update(Services.SpellTime.tpf);
        idleTimer.Update(Services.SpellTime.tpf);
        endTimer.Update(Services.SpellTime.tpf);
    }

    private void OnEnable() {
        MakeStart();
        // Together with the next line, this makes the one-shot emitters emit only during the
        // window from 0.1 s to 0.2 s after enable.
        StartCoroutine(EnableOneShotsCoroutine(true, 0.1f));
        StartCoroutine(EnableOneShotsCoroutine(false, 0.2f));
        StartCoroutine(EnablePermanentsCoroutine(true, 0.1f));
    }
    
    private IEnumerator EnableOneShotsCoroutine(bool enable, float delay) {
        yield return new WaitForSeconds(delay);
        EnableOneShots(enable);
    }

    private void EnableOneShots(bool enable) {
        foreach (var p in oneShots) {
            p.emit = enable;
        }
    }

    private IEnumerator EnablePermanentsCoroutine(bool enable, float delay) {
        yield return new WaitForSeconds(delay);
        EnablePermanents(enable);
    }

    private void EnablePermanents(bool enable) {
        foreach (var p in permanents) {
            p.emit = enable;
        }
    }

    private void MakeStart() {
        // Resetting before activating makes a reused pooled effect start from the full duration.
        startTimer.ResetTime();
        startTimer.Active = true;
        anim.CrossFade(startAnimName);
    }

    private void MakeIdle() {
        idleTimer.ResetTime();
        idleTimer.Active = true;
        anim.CrossFade(idleAnimName);
	}

    private void MakeEnd() {
        // The guard prevents the end phase from restarting, for example when HideEffect is called
        // and the idle timer would also reach its end.
        if (!endTimer.Active) {
            endTimer.ResetTime();
            endTimer.Active = true;
            anim.CrossFade(endAnimName);
        
            StartCoroutine(EnablePermanentsCoroutine(false, 0.1f));
        }
    }

    private void Despawn() {
        // Hands this object back to the "Particles" pool once the end animation's time is up.
        PoolManager.Pools["Particles"].Despawn(transform);
    }

    /// <summary>
    /// Stopping the start and idle timers keeps them from later firing MakeIdle or MakeEnd; the end
    /// phase then begins at once.
    /// </summary>
    public void HideEffect() {
        startTimer.Active = false;
        idleTimer.Active = false;
        MakeEnd();
    }
}
