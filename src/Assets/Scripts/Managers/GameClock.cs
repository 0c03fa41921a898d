/*
 * Times the level and the in-game day with two Timers, fed each frame by the service clock's time
 * per frame. The level length is the gold time plus a percentage extra for silver, recomputed
 * whenever either part is set. LvlGoldElapsed is posted once when the remaining time drops below
 * that silver part, and LvlElapsed when the level timer runs out. Both timers stay inactive until
 * TapToPlayTapped. AddLvlTime and RemoveLvlTime move the remaining time and keep the elapsed time
 * in step.
 */
using UnityEngine;

public class GameClock : MonoBehaviour {
	// SINGLETON
	public static GameClock instance;
	
	[SerializeField]
	private float dayTime = 10.0f; // default time of one day (in game seconds)
	public float DayTime {
		get {
			return dayTime;
		}
		set {
			dayTime = value;
		}
	}
	
	// cold config
	private float lvlGoldTime = 120.0f;
	public float LvlGoldTime {
		get {
			return lvlGoldTime;
		}
		set {
			lvlGoldTime = value;
			// If Start has already built the level timer, the timer is also reset to the new full
			// length; before that, Start reads LvlTime when it creates the timer.
			RecalculateLvlTime();
		}
	}
	
	private float additionalSilverTimePrecentage = 0.25f;
	public float AdditionalSilverTimePrecentage {
		get {
			return additionalSilverTimePrecentage;
		}
		set {
			additionalSilverTimePrecentage = value;
			RecalculateLvlTime();
		}
	}
	
	// operational
	private float lvlTime;
	public float LvlTime {
		get {
			return lvlTime;
		}
		private set {
			lvlTime = value; // seconds
		}
	}
	
	/// <summary>
	/// Remaining times just before and after the last AddLvlTime or RemoveLvlTime, kept for
	/// handlers of GameClockAbruptlyChanged.
	/// </summary>
	private float abruptlyChangedOldRT; // RT = remaining time
	public float AbruptlyChangedOldRT {
		get {
			return abruptlyChangedOldRT;
		}
		private set {
			abruptlyChangedOldRT = value;
		}
	}
	
	private float abruptlyChangedNewRT;
	public float AbruptlyChangedNewRT {
		get {
			return abruptlyChangedNewRT;
		}
		private set {
			abruptlyChangedNewRT = value;
		}
	}
	
	private float lvlElapsedTime;
	public float LvlElapsedTime {
		get {
			return lvlElapsedTime;
		}
		private set {
			lvlElapsedTime = value; // seconds
		}
	}
	
	// day and lvl counters
	private Timer dayClock;
	private Timer lvlClock;
	
	/// <summary>
	/// Ensures LvlGoldElapsed is posted only once per level.
	/// </summary>
	private bool goldPassed;
	/// <summary>
	/// Length of the silver window at the end of the level, not a point in time; the gold star is
	/// lost once the remaining time falls below it.
	/// </summary>
	private float silverTime;		// [s]
	
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError("There can NOT be more GameClocks in scene!");
		}
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	void Start () {
		LvlElapsedTime = 0;
		
		// day
		dayClock = new Timer();
		dayClock.Time = dayTime;
		dayClock.AutoOff = false;
		dayClock.TimeIsUpEvent += new Timer.TimeDelegate(DayElapsed);
		dayClock.Active = false;
		
		// lvl
		lvlClock = new Timer();
		// Copies LvlTime as it stands now; setters called later update the timer through
		// RecalculateLvlTime.
		lvlClock.Time = LvlTime;
		// The level timer switches itself off when it runs out, after which GetLvlRemainingTime
		// reports 0; the day timer keeps running.
		lvlClock.AutoOff = true;
		lvlClock.TimeIsUpEvent += new Timer.TimeDelegate(LvlElapsed);
		lvlClock.Active = false;
		
		goldPassed = false;
		
		// Notifications
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "TapToPlayTapped");
	}
	
	void OnDisable () {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "TapToPlayTapped");
	}
	
	private void TapToPlayTapped (NotificationCenter.Notification n) {
		dayClock.Active = true;
		lvlClock.Active = true;
	}
	
	private void DayElapsed () {
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "DayElapsed");
	}
	
	private void LvlElapsed () {
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "LvlElapsed");
	}
	
	void Update () {
		float timeElapsed = Services.Clock.tpf; // time per frame
		// Elapsed level time advances every frame, before tap-to-play activates the timers as well
		// as after.
		lvlElapsedTime += timeElapsed;
		dayClock.Update(timeElapsed);
		lvlClock.Update(timeElapsed);
		
		// With a gold time of 120 and a silver fraction of 0.25, silverTime is 30, so the post
		// fires once the remaining time falls below 30, that is after 120 s of level time.
		if ((lvlClock.RemainingTime < silverTime) && (!goldPassed)) { // post goldPassed event
			goldPassed = true;
			NotificationCenter.DefaultCenter.PostNotification(gameObject, "LvlGoldElapsed");
		}
	}
	
	private void RecalculateLvlTime () {
		// Example: 120 × (1 + 0.25) = 150 s in total, and 150 − 120 = 30 s of silver window.
		LvlTime = LvlGoldTime * (1.0f + AdditionalSilverTimePrecentage);
		
		silverTime = LvlTime - LvlGoldTime;
		
		if (lvlClock != null) {
			lvlClock.Time = LvlTime;
			lvlClock.ResetTime();
		}
	}
	
	public float GetLvlRemainingTime () {
		// Reports 0 while the timer is inactive, that is before tap-to-play and after it has run
		// out.
		return (lvlClock.Active) ? (lvlClock.RemainingTime) : (0.0f);
	}
	
	private void SetLvlTime (float newRT) {
		AbruptlyChangedOldRT = lvlClock.RemainingTime;
		AbruptlyChangedNewRT = newRT;
		lvlClock.LoadRemainingTime(AbruptlyChangedNewRT);
		
		NotificationCenter.DefaultCenter.PostNotification(
				NotificationCenter.Notification.Create(
					gameObject,
					"GameClockAbruptlyChanged"));
	}
	
	public void AddLvlTime (float amount) { // time is added to lvlElapsedTime as well (because lvlElapsedTime <- 'lvlClock.Time - lcd.GetLvlRemainingTime();')
		// Clamping keeps the remaining time between 0 and the full length. With a length of 150,
		// adding 50 to 20 s left gives 70, but adding 50 to 140 gives only 150.
		float newRT = Mathf.Clamp(lvlClock.RemainingTime + amount, 0.0f, lvlClock.Time);
		SetLvlTime(newRT);

		// Elapsed time moves by the change that actually happened after clamping: in the 140 + 50
		// case it drops by 10, not 50, and a removal raises it by the amount taken.
		lvlElapsedTime -= newRT - AbruptlyChangedOldRT;
	}
	
	public void RemoveLvlTime (float amount) {
		AddLvlTime(-amount);
	}
}
