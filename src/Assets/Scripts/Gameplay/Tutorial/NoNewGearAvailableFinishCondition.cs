/*
 * Checks on a 0.5 s timer, advanced in Update by frame time, and finishes the tutorial step once
 * no gear is new for the player, deactivating the timer.
 */
using UnityEngine;

public class NoNewGearAvailableFinishCondition : AbstractTutorialFinishCondition 
{
	private Timer timer;

	public void OnShow()
	{
		timer = new Timer();
		timer.Time = 0.5f;
		timer.AutoOff = false;
		timer.TimeIsUpEvent += CheckNewGears;
		timer.Active = true;
		timer.UpdatingMono = this;
	}

	private void Update()
	{
		timer.Update(Time.deltaTime);
	}

	private void CheckNewGears()
	{
		if (!SalonGearUnlocks.IsAnyGearNew(Player.Instance))
		{
			timer.Active = false;
			TriggerConditionFinished();
		}
	}
}
