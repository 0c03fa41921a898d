/*
 * Plays a bandit animation state through one of two backends. When a bandit controller is
 * assigned, that controller gets the call; otherwise the legacy Animation component crossfades a
 * clip. Each state maps to its own clip and speed, and an unknown state logs a warning and falls
 * back to idle.
 */
using UnityEngine;

public class BanditAnimator : MonoBehaviour
{
	public BanditController banditController;
	public Animation	banditAnim;
	public AnimationClip idleClip;
	public AnimationClip walkClip;
	public AnimationClip runClip;
	public AnimationClip fightClip;
	public AnimationClip deathClip;

	public float idleSpeed = 1.0f;
	public float walkSpeed = 1.0f;
	public float runSpeed = 1.0f;
	public float fightSpeed = 1.0f;
	public float deathSpeed = 1.0f;

	public void Animate(BANDIT_ANIMATION_TYPE type)
	{
		switch (type)
		{
			case BANDIT_ANIMATION_TYPE.IDLE:
				Debug.Log("Idle anim play!");
				// The controller takes precedence, so the legacy clips and speeds are ignored
				// whenever it is set.
				if (banditController != null)
				{
					IdleAnim_Mecanim();
					Debug.Log("mecanim ready");
				}
				else
				{
					IdleAnim();
					Debug.Log("legacy ready");
				}
				break;
				
			case BANDIT_ANIMATION_TYPE.WALK:
				if (banditController != null)
				{
					WalkAnim_Mecanim();
				}
				else
				{
					WalkAnim();
				}
				break;
				
			case BANDIT_ANIMATION_TYPE.FIGHT:
				if (banditController != null)
				{
					FightAnim_Mecanim();
				}
				else
				{
					FightAnim();
				}
				break;
				
			case BANDIT_ANIMATION_TYPE.RUN:
				if (banditController != null)
				{
					RunAnim_Mecanim();
				}
				else
				{
					RunAnim();
				}
				break;
				
			case BANDIT_ANIMATION_TYPE.DEATH:
				if (banditController != null)
				{
					DeathAnim_Mecanim();
				}
				else
				{
					DeathAnim();
				}
				break;
				
			default:
				Debug.LogWarning("Unknown BANDIT_ANIMATION_TYPE: " + type.ToString());
				if (banditController != null)
				{
					IdleAnim_Mecanim();
				}
				else
				{
					IdleAnim();
				}
				break;
		}
	}
	
	private void IdleAnim()
	{
		Anim(idleClip, WrapMode.Loop, idleSpeed);
	}
	
	private void WalkAnim()
	{
		Anim(walkClip, WrapMode.Loop, walkSpeed);
	}
	
	private void FightAnim()
	{
		Anim(fightClip, WrapMode.Loop, fightSpeed);
	}
	
	private void RunAnim()
	{
		Anim(runClip, WrapMode.Loop, runSpeed);
	}
	
	private void DeathAnim()
	{
		// Death uses WrapMode.Once, so it does not repeat the way every other state does.
		Anim(deathClip, WrapMode.Once, deathSpeed);
	}
	
	private void Anim(AnimationClip clip, WrapMode wMode, float speed)
	{
		// A missing clip makes the call a no-op, and whatever was already playing continues.
		if (clip != null)
		{
			banditAnim.clip = clip;
			banditAnim.wrapMode = wMode;
			// The speed is set on the named state before the crossfade, so the new clip fades in
			// at its configured rate over 0.3 seconds.
			banditAnim[clip.name].speed = speed;
			banditAnim.CrossFade(clip.name, 0.3f);
		}
	}
	
	private void IdleAnim_Mecanim()
	{
		banditController.PlayAnim_Idle();
	}
	
	private void WalkAnim_Mecanim()
	{
		banditController.PlayAnim_Walk();
	}
	
	private void FightAnim_Mecanim()
	{
		banditController.PlayAnim_Fight();
	}
	
	private void RunAnim_Mecanim()
	{
		banditController.PlayAnim_Walk();
	}
	
	private void DeathAnim_Mecanim()
	{
		banditController.PlayAnim_Die();
	}
}
