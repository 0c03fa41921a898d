/*
 * Cross-fades the Animation component to clip with the given wrap mode and speed, and calls Done
 * right away rather than when the clip ends.
 */
using UnityEngine;
public class SAS_FireAnimation : Abstract_SAS_ScriptAction
{
	public Animation animation;
	public AnimationClip clip;
	public WrapMode wrapMode = WrapMode.Loop;
	public float animSpeed = 1.0f;
	public float crossFadeLength = 0.3f;
	
	protected override void OnLaunch ()
	{
		animation.clip = clip;
		animation.wrapMode = wrapMode;
		animation[clip.name].speed = animSpeed;
		animation.CrossFade(clip.name, crossFadeLength);
		Done ();
	}
}
