/*
 * Fires TimeEventOccured once a Timer reaches a point in its period, given as a fraction elapsed
 * or as seconds left. Points at or past the end are hooked to the timer's TimeIsUpEvent instead,
 * while the others need Update called each frame. Each instance fires once until Reset is called.
 */
using UnityEngine;

public class TimerEvent
{
	bool ratioBased;
	float ratio;
	float timeLeft;
	Timer timer;
	
	bool done;
	bool shouldUpdate = true;
	
	private TimerEvent ()
	{
	}
	
	public event Timer.TimeDelegate TimeEventOccured;
	
	public static TimerEvent Ratio (float ratio, Timer timer)
	{
		TimerEvent timerEvent = new TimerEvent ();
		timerEvent.timer = timer;
		timerEvent.done = false;
		if (ratio >= 1f) {
			timer.TimeIsUpEvent += timerEvent.TriggerTimeEventOccured;
			timerEvent.shouldUpdate = false;
		} else {
			timerEvent.shouldUpdate = true;
			timerEvent.ratioBased = true;
			timerEvent.ratio = Mathf.Clamp01 (ratio);
		}
		return timerEvent;
	}

	public static TimerEvent TimeLeft (float timeLeft, Timer timer)
	{
		TimerEvent timerEvent = new TimerEvent ();
		timerEvent.timer = timer;
		timerEvent.done = false;
		if (timeLeft <= 0f) {
			timer.TimeIsUpEvent += timerEvent.TriggerTimeEventOccured;
			timerEvent.shouldUpdate = false;
			return timerEvent;
		} else {
			timerEvent.shouldUpdate = true;
			timerEvent.ratioBased = false;
			timerEvent.timeLeft = timeLeft;
			return timerEvent;
		}
	}

	public void Reset ()
	{
		done = false;
		if (!shouldUpdate) {
			timer.TimeIsUpEvent -= this.TriggerTimeEventOccured;
			timer.TimeIsUpEvent += this.TriggerTimeEventOccured;
		}
	}
	
	public void Update (float tpf)
	{
		if (shouldUpdate && !done) {
			if (ratioBased) {
				// This is the fraction elapsed; for example, Time 4 with 1 second left gives 0.75,
				// which fires for any ratio of 0.75 or less.
				float actualRatio = 1f - timer.RemainingTime / timer.Time;
				if (actualRatio >= ratio) {
					done = true;
					TriggerTimeEventOccured ();
				}
			} else {
				if (timer.RemainingTime <= timeLeft) {
					done = true;
					TriggerTimeEventOccured ();
				}
			}
		}
	}

	private void TriggerTimeEventOccured ()
	{
		// Unsubscribing here makes the end-hooked case fire once per Reset, and Reset removes
		// before adding, so it never subscribes twice.
		timer.TimeIsUpEvent -= this.TriggerTimeEventOccured;
		if (TimeEventOccured != null) {
			TimeEventOccured ();
		}
	}
}
