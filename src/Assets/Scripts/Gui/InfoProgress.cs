using UnityEngine;

public class InfoProgress : MonoBehaviour
{
	UISlider progressBar;

    UISlider ProgressBar
    {
        get
        {
            if (progressBar == null)
            {
                progressBar = GetComponentInChildren<UISlider>();
            }

            return progressBar;
        }
    }

	private bool filling = true;

    private ITimeService timeService;

    public ITimeService TimeService
    {
        get
        {
            // Falls back to Services.WorkersWork time when none is assigned.
            if (this.timeService == null)
                this.timeService = Services.WorkersWork;
            return timeService;
        }
        set { this.timeService = value; }
    }
    private Timer timer;
    public bool Filling
	{
		get { return filling; }
		set { filling = value; }
	}


    void Awake()
	{
		timer = new Timer();
		timer.Time = 1f;
		// The timer starts inactive and switches itself off when done. It becomes active only
		// through StartProgress, and when it ends, HideProgress runs.
		timer.AutoOff = true;
		timer.TimeIsUpEvent += TimerDone;
		timer.Active = false;
	}
	
	void Update()
	{
        this.timer.Update(this.TimeService.tpf);

        if (this.ProgressBar != null)
        {
            // Example: with Time 4 and RemainingTime 1, a filling bar shows 0.75 and a draining
            // bar shows 0.25.
            float pValue = this.Filling ? 1 - this.timer.RemainingTime / this.timer.Time : this.timer.RemainingTime / this.timer.Time;
            this.ProgressBar.sliderValue = pValue;
        }
	}

	void TimerDone()
	{
		HideProgress();
    }
    

    /// <summary>
	/// For starting timer in coroutines, etc, when not updating automatically.
	/// </summary>
	public void StartProgress(float time)
	{
		this.timer.Time = time;
		this.timer.Active = true;
	}


    /// <summary>
    /// For remapping number of workers works in the middle of a timer.
    /// </summary>
    public void RemapTime(float newTime)
    {
		this.timer.RemapTime(newTime);
	}


	/// <summary>
	/// Enables user to copy RT from a UnitTimer or similar which this infogui might show when button is clicked
	/// </summary>
	public void CopyTimer(Timer timerToCopy)
	{
		this.timer.Time = timerToCopy.Time;
		this.timer.LoadRemainingTime(timerToCopy.RemainingTime);
	}
	
	public void HideProgress()
	{
        // Only an object spawned from GuiPool is despawned; any other object stays where it is.
        if (PoolManager.Pools["GuiPool"].IsSpawned(transform))
        {
            transform.parent = PoolManager.Pools["GuiPool"].group;
            PoolManager.Pools["GuiPool"].Despawn(transform);
        }
    }
}
