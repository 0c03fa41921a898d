using UnityEngine;

/// <summary>
/// Sequence Action which flips book for some level (position) and waits for it
/// until it's actually done flipping. Default flip speed is 20f.
/// </summary>
public class SAS_FlipBook : Abstract_SAS_ScriptAction
{
	public BookFlip bookFlip;
	public float flipPosition;
	public float flipSpeed = 20f;
	
	
	protected override void OnLaunch()
	{
		bookFlip.flipDone += FlipDone;
		bookFlip.Speed = flipSpeed;
		bookFlip.FlipTo(flipPosition);
	}


	void FlipDone()
	{
		// Unsubscribe before Done so later flips of the same book do not finish this action again.
		bookFlip.flipDone -= FlipDone;
		Done();
	}
}
