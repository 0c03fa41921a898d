/*
 * Maps the level's remaining time onto the bar every frame, using two linear segments split at
 * silverTime. When the clock jumps, the bar animates from the old remaining time to the new one
 * instead of snapping, then goes back to reading the clock. Gold and silver times are read only on
 * "ContentLoaded".
 */
using UnityEngine;

/// <summary>
/// Very little role in GUI; it just listens for game clock changes and refreshes the gui progress bar.
/// </summary>
public class GameClockProgess : MonoBehaviour
{
    public float visualSilverPercentage = 0.4f;
    /// <summary>
    /// Each abrupt change overwrites this with the size of the jump. The animation therefore covers
    /// the whole jump after GUI frame times that sum to 1.
    /// </summary>
    private float progressAnimationSpeed = 5f;

    public UISlider progressBar;


    private float ProgressValue
    {
        set
        {
            progressBar.sliderValue = value;
        }
    }


    private float goldTime;
    private float silverTime;

    private bool animateProgress;
    private float progressAnimationTime;


    private void OnEnable()
    {
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "GameClockAbruptlyChanged");
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "ContentLoaded");
    }

    private void OnDisable()
    {
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "GameClockAbruptlyChanged");
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "ContentLoaded");
    }


    void Update()
    {
        float progressToShow;
        // If animating the color of the bar.
        if (animateProgress)
        {
            float increment = Services.GuiTime.tpf * progressAnimationSpeed;
            progressAnimationTime += increment;
            progressToShow = progressAnimationTime;

            // If animation is almost complete, stop animating.
            if (this.IsAnimationOver(progressAnimationSpeed, progressAnimationTime, ObjectManager.GameClock.GetLvlRemainingTime()))
            {
                animateProgress = false;
            }
        }
        else
        {
            // If static, just log into the game clock.
            progressToShow = ObjectManager.GameClock.GetLvlRemainingTime();
        }

        this.SetProgressValue(progressToShow);
    }


    private void SetProgressValue(float rT)
    {
        // A bit ugly, acctually.
        if (rT <= silverTime)
        {
            ProgressValue = (rT / silverTime) * this.visualSilverPercentage;
        }
        else
        {
            ProgressValue = ((rT - silverTime) / goldTime) * (1f - this.visualSilverPercentage) + this.visualSilverPercentage;

        }
    }


    void GameClockAbruptlyChanged(NotificationCenter.Notification n)
    {
        float oldRemainingTimeForLevel = ObjectManager.GameClock.AbruptlyChangedOldRT;
        float newRemainingTimeForLevel = ObjectManager.GameClock.AbruptlyChangedNewRT;

        this.progressAnimationTime = oldRemainingTimeForLevel;
        // The speed's sign gives the direction: it is negative when time was taken away, and
        // IsAnimationOver uses that sign.
        this.progressAnimationSpeed = newRemainingTimeForLevel - oldRemainingTimeForLevel;

        this.animateProgress = true;
    }


    private bool IsAnimationOver(float animationSpeed, float animationTime, float actualTime)
    {
        if (animationSpeed > 0)
            return animationTime >= actualTime;
        else
            return animationTime <= actualTime;
    }

    private void ContentLoaded(NotificationCenter.Notification n)
    {
        this.goldTime = ObjectManager.GameClock.LvlGoldTime;

        // The silver segment is the part of the level time beyond the gold time; remaining time
        // above it falls in the gold segment.
        this.silverTime = ObjectManager.GameClock.LvlTime - this.goldTime;
    }
}
