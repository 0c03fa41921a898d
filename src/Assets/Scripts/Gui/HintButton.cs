/*
 * Hint button. Releasing a press asks the scene's TaskSeeker to tap the nearest acceptable request
 * source. If that succeeds, the button disables its collider and starts a ProgressFromTimer
 * cooldown, and the timer's finish restores the collider and the "ready" label. On "ContentLoaded"
 * the hint panel is hidden when the scene has no TaskSeeker. Otherwise the button starts ready
 * with a full slider, or, when startsEnabled is false, not ready and waiting for "TapToPlayTapped"
 * to start the first cooldown. Every release posts "HintClicked"; only a successful hint also
 * posts "HintApplied".
 */
using UnityEngine;

[RequireComponent(typeof(ProgressFromTimer))]
[RequireComponent(typeof(Collider))]
public class HintButton : MonoBehaviour
{
    Collider coll;
    Collider Coll
    {
        get
        {
            if (coll == null)
            {
                coll = GetComponent<Collider>();
            }
            return coll;
        }
    }



    ProgressFromTimer progress;
    public ProgressFromTimer Progress
    {
        get
        {
            if (progress == null)
            {
                progress = GetComponent<ProgressFromTimer>();
                // OnFinished is subscribed only once, on first access, because the cached field
                // stops this branch from running again.
                progress.OnFinished += ProgressFinished;
            }
            return progress;
        }
    }


    public UILabel label;
    public string hintReadyKey = "GUI_hint_ready";
    public string hintNotReadyKey = "GUI_hint_not_ready";

    TaskSeeker taskSeeker;

    public bool startsEnabled = true;

    public GameObject hintPanel;

    void OnEnable()
    {
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "ContentLoaded");
    }
    void OnDisable()
    {
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "ContentLoaded", true);
    }


    void TapToPlayTapped(NotificationCenter.Notification n)
    {
        Progress.StartTimer();
        // The first cooldown is a one-shot, so the observer removes itself.
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "TapToPlayTapped", true);
    }

    void ContentLoaded(NotificationCenter.Notification n)
    {
        taskSeeker = FindObjectOfType(typeof(TaskSeeker)) as TaskSeeker;

        if (taskSeeker == null)
        {
            hintPanel.SetActive(false);
            return;
        }

        hintPanel.SetActive(true);


        if (startsEnabled)
        {
            Coll.enabled = true;
            UpdateLabel(true);
            Progress.slider.sliderValue = 1;
        }
        else
        {
            Coll.enabled = false;
            UpdateLabel(false);
            NotificationCenter.DefaultCenter.AddObserver(gameObject, "TapToPlayTapped");
        }
    }


    void ProgressFinished()
    {
        Coll.enabled = true;
        UpdateLabel(true);
    }


    void OnPress(bool pressed)
    {
        if (!pressed)
        {
            // Relies on ContentLoaded having found a TaskSeeker; otherwise taskSeeker is null
            // here.
            if (taskSeeker.TapOnClosestAcceptableRequestSource())
            {
                Coll.enabled = false;
                Progress.StartTimer();
                UpdateLabel(false);

                NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "HintApplied"));
            }

            NotificationCenter.DefaultCenter.PostNotification(NotificationCenter.Notification.Create(gameObject, "HintClicked"));
        }
    }
    private void UpdateLabel(bool ready)
    {
        string key;
        if (ready)
        {
            key = this.hintReadyKey;
        }
        else
        {
            key = this.hintNotReadyKey;
        }

        Languages.Instance.SimpleLocalization(label, key);
    }
}
