/*
 * Chooses the gremlin's walk clip and speed from the run style the player picked in the salon. It
 * copies them into the worker animator and plays the walk state. Styles A to D each map to their
 * own clip and speed, and an unknown style logs a warning and uses A.
 */
using UnityEngine;

[RequireComponent(typeof(WorkerAnimator))]
public class GremlinWalkAnimator : MonoBehaviour 
{
	public AnimationClip walkClip_A;
	public AnimationClip walkClip_B;
	public AnimationClip walkClip_C;
	public AnimationClip walkClip_D;
	AnimationClip actualWalkClip;
	float actualWalkSpeed = 1.0f;

	public float walkSpeed_A = 1.0f;
	public float walkSpeed_B = 1.0f;
	public float walkSpeed_C = 1.0f;
	public float walkSpeed_D = 1.0f;
	
	WorkerAnimator wAnimator;
	private WorkerAnimator WorkerAnimator
	{
		get
		{
			if (wAnimator == null)
			{
				wAnimator = GetComponent<WorkerAnimator>();
			}
			return wAnimator;
		}
	}

	bool listenOnWalkAnimPlayed = true;
	void WalkAnimPlayed()
	{
		// Acts only on every other message because each call flips the flag: calls 1, 2 and 3 give
		// play, skip, play.
		if (listenOnWalkAnimPlayed)
		{
			listenOnWalkAnimPlayed = !listenOnWalkAnimPlayed;
			PlayWalk();
		}
		else
		{
			listenOnWalkAnimPlayed = !listenOnWalkAnimPlayed;
		}
	}
	
	void PlayWalk()
	{
		// Refreshed on every play, so a salon change shows on the next walk.
		RefreshActualWalk();
		WorkerAnimator.walkClip = actualWalkClip;
		WorkerAnimator.walkSpeed = actualWalkSpeed;
		WorkerAnimator.Animate(WORKER_ANIMATION_TYPE.WALK);
	}
	
	void RefreshActualWalk()
	{
		switch (Player.Instance.SalonGremlinRunAnim)
		{
			case SALON_GREMLIN_RUN_ANIM.ANIM_A:
				actualWalkClip = walkClip_A;
				actualWalkSpeed = walkSpeed_A;
			break;
			
			case SALON_GREMLIN_RUN_ANIM.ANIM_B:
				actualWalkClip = walkClip_B;
				actualWalkSpeed = walkSpeed_B;
			break;
			
			case SALON_GREMLIN_RUN_ANIM.ANIM_C:
				actualWalkClip = walkClip_C;
				actualWalkSpeed = walkSpeed_C;
			break;
			
			case SALON_GREMLIN_RUN_ANIM.ANIM_D:
				actualWalkClip = walkClip_D;
				actualWalkSpeed = walkSpeed_D;
			break;
			
			default:
				actualWalkClip = walkClip_A;
				actualWalkSpeed = walkSpeed_A;
				Debug.LogWarning("Unknown SALON_GREMLIN_RUN_ANIM: " + Player.Instance.SalonGremlinRunAnim.ToString());
			break;
		}
	}
}
