/*
 * Finishes the tutorial step after time seconds, counted by a timer advanced each frame with
 * Services.Clock.tpf rather than Time.deltaTime.
 */
using UnityEngine;

public class TimedFinishCondition : AbstractTutorialFinishCondition 
{
	public float time;
	
	private Timer timer;
	
	public void OnShow()
	{
		timer = new Timer();
		timer.Time = time;
		timer.AutoOff = true;
		timer.TimeIsUpEvent += TriggerConditionFinished;
		timer.Active = true;
		timer.UpdatingMono = this;
	}
	
	private void Update()
	{
		timer.Update(Services.Clock.tpf);
	}
}
