using UnityEngine;
using System.Collections;

public class EntangleEffectController : MonoBehaviour {
    public Animation anim;
    public string startAnimName;
    public string idleAnimName;
    public string endAnimName;
    public ParticleEmitter[] oneShots;
    public ParticleEmitter[] permanents;
    private Timer timer1;
    public float startDuration = 1f;
    private Timer timer2;
    public float idleDuration = 1f;
    private Timer timer3;
    public float endDuration = 1f;

    private void Awake() {
        timer1 = new Timer();
        timer1.Time = startDuration;
        timer1.AutoOff = true;
        timer1.TimeIsUpEvent += MakeIdle;
        timer1.Active = false;

        timer2 = new Timer();
        timer2.Time = idleDuration;
        timer2.AutoOff = true;
        timer2.TimeIsUpEvent += MakeEnd;
        timer2.Active = false;

        timer3 = new Timer();
        timer3.Time = endDuration;
        timer3.AutoOff = true;
        timer3.TimeIsUpEvent += Despawn;
        timer3.Active = false;
    }

    private void Update() {
        timer1.Update(Services.SpellTime.tpf);
        timer2.Update(Services.SpellTime.tpf);
        timer3.Update(Services.SpellTime.tpf);
    }

    private void OnEnable() {
        MakeStart();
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
        timer1.ResetTime();
        timer1.Active = true;
        anim.CrossFade(startAnimName);
    }

    private void MakeIdle() {
        timer2.ResetTime();
        timer2.Active = true;
        anim.CrossFade(idleAnimName);
	}

    private void MakeEnd() {
        if (!timer3.Active) {
            timer3.ResetTime();
            timer3.Active = true;
            anim.CrossFade(endAnimName);
        
            StartCoroutine(EnablePermanentsCoroutine(false, 0.1f));
        }
    }

    private void Despawn() {
        PoolManager.Pools["Particles"].Despawn(transform);
    }

    public void HideEffect() {
        timer1.Active = false;
        timer2.Active = false;
        MakeEnd();
    }
}
