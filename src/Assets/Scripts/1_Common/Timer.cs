/*
 * A countdown that fires TimeIsUpEvent each time Time seconds pass, driven by Update with the
 * frame delta or, when RealTime is set, by the real-time clock. AutoOff makes it fire once, and an
 * optional UpdatingMono is enabled only while the timer is active.
 */
using UnityEngine;
public class Timer
{
	public float RemainingTime {
		get {
			return remainingTime;
		}
	}

	public void LoadRemainingTime (float time)
	{
		if (RealTime) {
			nextTime = UnityEngine.Time.realtimeSinceStartup + time;
			remainingTime = time;
		} else {
			remainingTime = time;
		}
	}

	public float Time {
		get {
			return timeToTime;
		}
		set {
			timeToTime = value;
			ResetTime ();
		}
	}

	public bool Active {
		get {
			return active;
		}
		set {
			bool wasActive = active;
			active = value;
			// Only the switch from off to on sets nextTime, and remainingTime is left alone, so a
			// timer not on RealTime resumes where it stopped unless ResetTime is called.
			if (active && !wasActive) {
				nextTime = UnityEngine.Time.realtimeSinceStartup + timeToTime;
			}
			if (UpdatingMono != null) {
				UpdatingMono.enabled = active;
			}
		}
	}

	public MonoBehaviour UpdatingMono {
		get {
			return mono;
		}
		set {
			mono = value;
			mono.enabled = Active;
		}
	}

	public bool AutoOff {
		get {
			return autoOff;
		}
		set {
			autoOff = value;
		}
	}

	public bool RealTime {
		get {
			return realTime;
		}
		set {
			realTime = value;
		}
	}
	
	public delegate void TimeDelegate ();
	public event TimeDelegate TimeIsUpEvent;
	
	private float remainingTime;
	private float timeToTime;
	private float nextTime;
	private MonoBehaviour mono;
	private bool realTime;
	
	private bool active = true, autoOff = true;
	
	public void Update (float tpf)
	{
		if (!Active) {
			return;
		}
		if (RealTime) {
			remainingTime = nextTime - UnityEngine.Time.realtimeSinceStartup;
		} else {
			remainingTime -= tpf;
		}
		// The overshoot carries into the next period: with Time 1 and a frame time of 0.3,
		// remaining goes 0.1, then -0.2, and the next round starts at 0.8.
		if (remainingTime <= 0) {
			if (RealTime) {
				nextTime += timeToTime;
				remainingTime += timeToTime;
			} else {
				remainingTime += timeToTime;
			}
			if (AutoOff) {
				Active = false;
			}
			if (TimeIsUpEvent != null) {
				TimeIsUpEvent ();
			}
		}
	}

	public void ResetTime ()
	{
		if (RealTime) {
			nextTime = UnityEngine.Time.realtimeSinceStartup + timeToTime;
			remainingTime = timeToTime;
		} else {
			remainingTime = timeToTime;
		}
	}

	public void RemapTime (float newTime)
	{
		if (RealTime) {
			// Keeps the start of the current period, moves the deadline to that start plus
			// newTime, and skips whole periods already past.
			float timeDif = nextTime - timeToTime;
			timeToTime = newTime;
			nextTime = timeDif + timeToTime;
			while (nextTime <= UnityEngine.Time.realtimeSinceStartup) {
				nextTime += timeToTime;
			}
			remainingTime = nextTime - UnityEngine.Time.realtimeSinceStartup;
		} else {
			float oldTime;
			if(Time != 0f){
				oldTime = Time;
			}else{
				oldTime = 1.0f;
				Debug.LogWarning("Beware: Time was ZERO!");
			}
			// Scales the remaining time by the same factor; for example, 2 of 4 seconds left
			// becomes 1 of 2.
			float newRemainingTime = remainingTime * (newTime / oldTime);
			timeToTime = newTime;
			remainingTime = newRemainingTime;
		}
	}
}
