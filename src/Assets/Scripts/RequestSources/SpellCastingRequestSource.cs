using UnityEngine;

/// <summary>
/// Spell casting request source. Only the wizard tower uses this request source.
/// </summary>
[RequireComponent(typeof(LevelControlRequestSource))]
public class SpellCastingRequestSource : MonoBehaviour 
{
    //***Events***
    public event System.Action SpellCastingStartedEvent;
    public event System.Action SpellActivatedEvent;
    public event System.Action SpellDoneEvent;

    //***Fields***
    [SerializeField] private bool isSpellActive;
    private Timer timer;
    
    public SPELL_TYPE spellType;

    private LevelControlRequestSource rSource;

    public GameObject spellParticles;

    //***Properties***
    public bool IsSpellActive
    {
        get { return isSpellActive; }
        private set { isSpellActive = value; }
    }

    public LevelControlRequestSource RSource
    {
        get { return rSource; }
        private set { rSource = value; }
    }

    //***Methods***
	private void Start () 
	{
        IsSpellActive = false;

        // timer
        timer = new Timer();
        // The duration is read once in Start; later changes to the spell's duration do not reach
        // this timer.
        timer.Time = ObjectManager.Wizard.GetSpell(spellType).SpellTimeDuration;
        // AutoOff makes the timer fire SpellDone once per cast.
        timer.AutoOff = true;
        timer.TimeIsUpEvent += SpellDone;
        timer.Active = false;
        timer.UpdatingMono = this;

        // additional components
        RSource = GetComponent<LevelControlRequestSource>();

        // spell particles
        HideSpellParticles();
	}
	
	private void Update () 
	{
        // Uses the SpellTime clock, the same clock handed to the progress bar, so the bar and the
        // timer stay in step.
        timer.Update(Services.SpellTime.tpf);
	}

    private void SpellDone()
    {
        IsSpellActive = false;
        // Reset so the next cast runs for the full duration again.
        timer.ResetTime();

        HideSpellParticles();

        // fire event
        if (SpellDoneEvent != null)
        {
            SpellDoneEvent();
        }
    }

    /// <summary>
    /// Raises the task started event.
    /// </summary>
    private void OnTaskStarted()
    {
        // fire event
        if (SpellCastingStartedEvent != null)
        {
            // Starting the task only announces casting; the spell itself is cast when the task is
            // done.
            SpellCastingStartedEvent();
        }
    }

    /// <summary>
    /// Raises the task done event.
    /// </summary>
    private void OnTaskDone()
    {
        CastSpell();
    }

    private void CastSpell()
    {
        // cast the spell
        ObjectManager.Wizard.CastSpell(spellType);

        // internal flag for spell casting
        IsSpellActive = true;
        // The timer is started before the progress bar reads timer.Time for its duration.
        timer.Active = true;

        // show progress bar with timebased progress
        InfoProgress progress = Services.GUI.ShowInfoProgress(timer.Time, RSource.ProgressParent, Services.SpellTime);
        progress.Filling = false;

        ShowSpellParticles();

        // fire event
        if (SpellActivatedEvent != null)
        {
            SpellActivatedEvent();
        }
    }

    #region particles
    private void ShowSpellParticles()
    {
        if (spellParticles != null)
        {
            spellParticles.SetActive(true);
        }
    }

    private void HideSpellParticles()
    {
        if (spellParticles != null)
        {
            spellParticles.SetActive(false);
        }
    }
    #endregion
}
