/*
 * Switches an icon between an enabled and a disabled look. Each of the two public methods sets the
 * matching sprite name and cross-fades, over 0.3 seconds, to the animation clip that goes with it.
 */
using UnityEngine;

public class WorkIcon : MonoBehaviour
{
	public UnityEngine.AnimationClip enabledClip;
	public UnityEngine.AnimationClip disabledClip;
	
	public string enabledSpriteName = "sprite1";
	public string disabledSpriteName = "sprite2";
	
	public UISprite sprite;
	public Animation animation;
	
	public void ShowEnableSprite()
	{
		SetIcon(enabledSpriteName);
		SetAnimation(enabledClip);
	}
	
	public void ShowDisableSprite()
	{
		SetIcon(disabledSpriteName);
		SetAnimation(disabledClip);
	}
	
	private void SetIcon(string spriteName)
	{
		sprite.spriteName = spriteName;
	}
	
	private void SetAnimation(AnimationClip clip)
	{
		this.animation.clip = clip;
		this.animation.CrossFade(clip.name, 0.3f);
	}
}
