/*
 * Pauses and resumes anim's default clip whenever Services.Pause raises Paused, and is subscribed
 * only while enabled.
 */
using UnityEngine;

public class AnimationPauser : MonoBehaviour
{
	public Animation anim;

	void OnEnable()
	{
		if (Services.Pause != null)
		{
			Services.Pause.Paused += Paused;
		}
	}

	void OnDisable()
	{
		if (Services.Pause != null)
		{
			Services.Pause.Paused -= Paused;
		}
	}

	void Paused(bool paused)
	{
		// Disabling the AnimationState holds its time until it is enabled again.
		anim[anim.clip.name].enabled = !paused;
	}
}
