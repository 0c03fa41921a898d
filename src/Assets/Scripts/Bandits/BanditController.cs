/*
 * Drives a bandit's Animator between idle, walk, fight and death by setting hashed parameters.
 * Idle and fight each run a looping coroutine, and entering any state first stops the others, with
 * StopAllCoroutines ending whichever loop is running. Update only blends the idle pose index: the
 * idle coroutine re-enables the component for each new pose, and the component disables itself
 * when the blend ends.
 */
using System.Collections;
using UnityEngine;

public class BanditController : MonoBehaviour
{
    Animator anim;
    int AttackAnimIndexID = Animator.StringToHash("AttackAnimIndex");
    int FightID = Animator.StringToHash("Fight");
    int TriggerAttackID = Animator.StringToHash("TriggerAttack");
    int IdleAnimIndexID = Animator.StringToHash("IdleAnimIndex");
    int WalkRunSpeedID = Animator.StringToHash("WalkRunSpeed");
    int DieID = Animator.StringToHash("Die");

    bool attacking;
    bool idling;

    public float idlePoseChangeFrequencyMin = 5;
    public float idlePoseChangeFrequencyMax = 15;
    public float walkSpeed = 0.3f;

    float idleAnimIndexStart;
    float idleAnimIndexEnd;
    float t;

    void Start()
    {
        anim = GetComponent<Animator>();
        PlayAnim_Idle();
    }

    void Update()
    {
        // t grows by 2 per second, so each blend takes 0.5 s; blending from pose 2 to pose 0
        // reaches 0 when t hits 1 at 0.5 s.
        t += Time.deltaTime * 2;

        anim.SetFloat(IdleAnimIndexID, Mathf.Lerp(idleAnimIndexStart, idleAnimIndexEnd, t));

        if (t >= 1)
        {
            // Update stays off until ChangeIdlePoseCoroutine picks the next pose and turns it back
            // on.
            enabled = false;
            t = 0;
        }
    }

    public void PlayAnim_Walk()
    {
        Stop_Idle();
        Stop_Fight();
        anim.SetFloat(WalkRunSpeedID, Mathf.Clamp(walkSpeed, 0.11f, 1));
    }

    void Stop_Walk()
    {
        anim.SetFloat(WalkRunSpeedID, 0);
    }

    public void PlayAnim_Fight()
    {
        Stop_Idle();
        Stop_Walk();
        anim.SetBool(FightID, true);
        attacking = true;
        StartCoroutine(AttackCoroutine());
    }

    IEnumerator AttackCoroutine()
    {
        while (attacking)
        {
            // The int overload of Random.Range gives attack 0, 1 or 2; one attack is triggered
            // every 1.5 s until Stop_Fight ends the loop.
            anim.SetFloat(AttackAnimIndexID, Random.Range(0, 3));
            anim.SetTrigger(TriggerAttackID);
            yield return new WaitForSeconds(1.5f);
        }
    }

    void Stop_Fight()
    {
        StopAllCoroutines();
        attacking = false;
        anim.SetBool(FightID, false);
    }

    public void PlayAnim_Idle()
    {
        // Stop_Fight's StopAllCoroutines runs before the idle coroutine starts, so the new loop is
        // not cancelled.
        Stop_Fight();
        Stop_Walk();
        idling = true;
        StartCoroutine(ChangeIdlePoseCoroutine());
    }

    IEnumerator ChangeIdlePoseCoroutine()
    {
        while (idling)
        {
            // The new blend starts from the previous target so the pose changes without a jump;
            // the first blend starts from 0.
            idleAnimIndexStart = idleAnimIndexEnd;
            idleAnimIndexEnd = Random.Range(0, 3);
            t = 0;
            enabled = true;
            yield return new WaitForSeconds(Random.Range(idlePoseChangeFrequencyMin, idlePoseChangeFrequencyMax));
        }
    }

    void Stop_Idle()
    {
        StopAllCoroutines();
        idling = false;
    }

    public void PlayAnim_Die()
    {
        StopAllCoroutines();
        anim.SetTrigger(DieID);
    }
}
