/*
 * Maps each WORKER_ANIMATION_TYPE to a clip, a wrap mode and a speed, and cross-fades the legacy
 * Animation component to that clip. Animate records the requested type and dispatches to a
 * per-type helper, and every helper passes its values to Anim, which does nothing when the clip is
 * unassigned. Only the walk clip scales with game speed, so each helper sets
 * gameSpeedSensitiveAnim, and a GameSpeedSet notification replays the last type so the walk picks
 * up the new speed. The observer is registered only while the component is enabled.
 */
using UnityEngine;

/// <summary>
/// Animator that animates all the worker animations.
/// </summary>
public class WorkerAnimator : MonoBehaviour
{
	public Animation	workerAnim;
	
	public AnimationClip idleClip;
	public AnimationClip walkClip;
	public AnimationClip collectClip;
	public AnimationClip removeClip;
	public AnimationClip mineClip;
	public AnimationClip buildClip;
	public AnimationClip harvestClip;
	public AnimationClip healClip;
	public AnimationClip spellCastClip;
	public AnimationClip fightClip;
	public AnimationClip lumberClip;
	public AnimationClip mineWaterClip;
	public AnimationClip danceClip;
	
	public float		idleSpeed		= 1f;
	public float		walkSpeed		= 1f;
    /// <summary>
    /// Not shown in the Inspector. It multiplies walkSpeed only when WalkAnim runs, so a change
    /// takes effect the next time the walk animation starts.
    /// </summary>
    [HideInInspector]
	public float		walkSpeedModifier	= 1f;
	public float		collectSpeed	= 1f;
	public float		removeSpeed		= 1f;
	public float		mineSpeed		= 1f;
	public float		buildSpeed		= 1f;
	public float		harvestSpeed	= 1f;
	public float		healSpeed		= 1f;
	public float		spellCastSpeed	= 1f;
	public float		fightSpeed		= 1f;
	public float		lumberSpeed		= 1f;
	public float		mineWaterSpeed	= 1f;
	public float		danceSpeed		= 1f;
	
	/// <summary>
	/// True only while the walk animation is the current one; GameSpeedSet checks it to decide
	/// whether lastAnimType must be replayed.
	/// </summary>
	private bool gameSpeedSensitiveAnim = false;
	private WORKER_ANIMATION_TYPE lastAnimType;

	private void OnEnable()	{
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "GameSpeedSet");		
	}
	
	void OnDisable()	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "GameSpeedSet");
	}

	/// <summary>
	/// Called by name through the notification center. Re-running Animate for a walk recomputes the
	/// clip speed from the current game speed; the other animations do not depend on game speed and
	/// are left playing.
	/// </summary>
	private void GameSpeedSet()	{
		if (gameSpeedSensitiveAnim)	{
			Animate(lastAnimType);	
		}
	}

	#region interface methods

	public void Animate(WORKER_ANIMATION_TYPE type)	{
		lastAnimType = type;
		switch (type)	{
		case WORKER_ANIMATION_TYPE.IDLE:	IdleAnim();		break;
		case WORKER_ANIMATION_TYPE.WALK:	WalkAnim();		break;
		case WORKER_ANIMATION_TYPE.COLLECT:	CollectAnim();	break;
		case WORKER_ANIMATION_TYPE.REMOVE:	RemoveAnim();	break;
		case WORKER_ANIMATION_TYPE.MINE:	MineAnim();		break;
		case WORKER_ANIMATION_TYPE.BUILD:	BuildAnim();	break;
		case WORKER_ANIMATION_TYPE.HARVEST:	HarvestAnim();	break;
		case WORKER_ANIMATION_TYPE.HEAL:	HealAnim();		break;
		case WORKER_ANIMATION_TYPE.SPELL_CAST: SpellCastAnim();	break;
		case WORKER_ANIMATION_TYPE.FIGHT:	FightAnim();	break;
		case WORKER_ANIMATION_TYPE.LUMBER:	LumberAnim();	break;
		case WORKER_ANIMATION_TYPE.MINE_WATER:	MineWaterAnim();	break;
		case WORKER_ANIMATION_TYPE.DANCE:	DanceAnim();	break;
		// An unhandled enum value logs a warning and falls back to walking, which also marks the
		// animation as game-speed sensitive.
		default:	Debug.LogWarning("Unknown WORKER_ANIMATION_TYPE: " + type.ToString());	WalkAnim(); break;
		}
	}

	#endregion
	
	#region animation functions
	
	private void IdleAnim()	{	Anim(idleClip,		WrapMode.Loop,	idleSpeed);	gameSpeedSensitiveAnim = false;	}
	
	private void WalkAnim()	{
			
		// Uses a game speed of 1 when there is no game speed manager. Example: walkSpeed 1.2,
		// modifier 1 and game speed 2 give a clip speed of 2.4.
		float gameSpeed = ObjectManager.GameSpeedManager == null ? 1 : ObjectManager.GameSpeedManager.CurrentSpeed;
		Anim(walkClip,		WrapMode.Loop,	walkSpeed * walkSpeedModifier * gameSpeed);
		
		gameSpeedSensitiveAnim = true;
		// Lets other components on this GameObject react to the walk animation starting; no
		// receiver is required.
		SendMessage("WalkAnimPlayed", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// The only clip that plays once instead of looping.
	/// </summary>
	private void CollectAnim()	{	Anim(collectClip,	WrapMode.Once,	collectSpeed);	gameSpeedSensitiveAnim = false;	}
	
	private void RemoveAnim()	{	Anim(removeClip,	WrapMode.Loop,	removeSpeed);	gameSpeedSensitiveAnim = false;	}
	
	private void MineAnim()		{	Anim(mineClip,		WrapMode.Loop,	mineSpeed);		gameSpeedSensitiveAnim = false;	}
	
	private void BuildAnim()	{	Anim(buildClip,		WrapMode.Loop,	buildSpeed);	gameSpeedSensitiveAnim = false;	}
	
	private void HarvestAnim()	{	Anim(harvestClip,	WrapMode.Loop,	harvestSpeed);	gameSpeedSensitiveAnim = false;	}
	
	private void HealAnim()		{	Anim(healClip,		WrapMode.Loop,	healSpeed);		gameSpeedSensitiveAnim = false;	}
	
	private void SpellCastAnim(){	Anim(spellCastClip,	WrapMode.Loop,	spellCastSpeed);gameSpeedSensitiveAnim = false;	}
	
	private void FightAnim()	{	Anim(fightClip,		WrapMode.Loop,	fightSpeed);	gameSpeedSensitiveAnim = false;	}
	
	private void LumberAnim()	{	Anim(lumberClip,	WrapMode.Loop,	lumberSpeed);	gameSpeedSensitiveAnim = false;	}
	
	private void MineWaterAnim(){	Anim(mineWaterClip,	WrapMode.Loop,	mineWaterSpeed);gameSpeedSensitiveAnim = false;	}
	
	private void DanceAnim()	{	Anim(danceClip,		WrapMode.Loop,	danceSpeed);	gameSpeedSensitiveAnim = false;	}
	
	private void Anim(AnimationClip clip, WrapMode wMode, float speed) {
		if (clip != null)		{
			workerAnim.clip = clip;
			workerAnim.wrapMode = wMode;
			// The speed is set on the clip's AnimationState before the 0.3 second cross-fade
			// starts, so the fade uses the new speed.
			workerAnim[clip.name].speed = speed;
			workerAnim.CrossFade(clip.name, 0.3f);
		}
	}
	
	#endregion
}
