using UnityEngine;

public class ProgressFromTimer : MonoBehaviour {
	
	/// <summary>
	/// Used Slider
	/// </summary>
	public UISlider slider;
	
	/// <summary>
	/// Time which it takes to fill/empty
	/// </summary>
	public float time = 5;
	
	/// <summary>
	/// Indicates, if we should count time from zero to full (true), or from full to zero (false)
	/// </summary>
	public bool filling = true;
	
	/// <summary>
	/// Slider should be updated each X frame (on itself)
	/// </summary>
	public int updateEachFrame = 15;
	
	/// <summary>
	/// Private Timer for time counting
	/// </summary>
	private Timer timer;
	
	/// <summary>
	/// Frame counter, reset after each slider update
	/// </summary>
	private int i = 0;
	
	/// <summary>
	/// Init the class in case this method was'not called even before Awake()!
	/// </summary>
	private bool initialized = false;
	
	public event System.Action OnFinished;
	
	private void Start()
	{
		Init();
	}
	
	/// <summary>
	/// StartTimer can run before Start, so both call this. The flag keeps a second Timer from being
	/// created and subscribed.
	/// </summary>
	private void Init()
	{
		if (initialized)
		{
			return;
		}
		initialized = true;
		
		timer = new Timer();
		timer.Time = time;
		timer.AutoOff = true;
		timer.TimeIsUpEvent += TimerDone;
		timer.Active = false;
		timer.UpdatingMono = this;
	}
	
	private void Update()
	{
		timer.Update(Services.GuiTime.tpf); // GuiTime could be paused
		// The timer advances every frame. Only the slider refresh is throttled; with
		// updateEachFrame = 15 it moves on every 15th frame.
		i++;
		if (i >= updateEachFrame)
		{
			i = 0;
			if (timer.Active)
			{
				UpdateSlider();
			}
		}
	}
	
	private void UpdateSlider()
	{
		// Elapsed fraction when filling, remaining fraction otherwise. For example, time 5 with 2
		// remaining gives 0.6 when filling and 0.4 when emptying.
		float val = filling ? 1-timer.RemainingTime/timer.Time : timer.RemainingTime/timer.Time;
		UpdateSlider(val);
	}
	
	/// <summary>
	/// Updates the percentage completition of the timing
	/// </summary>
	/// <param name='value'>
	/// Value.
	/// </param>
	private void UpdateSlider(float value)
	{
		slider.sliderValue = value;
	}
	
	private void TimerDone()
	{
		// Snaps to the end value, because the throttled refresh may have drawn an earlier fraction
		// last.
		UpdateSlider(filling ? 1 : 0);
		if (OnFinished != null)
		{
			OnFinished();
		}
	}
	
	public void StartTimer()
	{
		Init();
		
		UpdateSlider(filling ? 0 : 1);
		timer.ResetTime();
		timer.Active = true;
	}
	
	public void SetTime(float newTime)
	{
		time = newTime;
		// Changes both the serialized field and the live timer, then resets the counted time.
		timer.Time = newTime;
		timer.ResetTime();
	}
	
	
}
