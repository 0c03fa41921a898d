/*
 * Plays a scripted cinematic while its page is active. When the action reports done, or the player
 * skips, it asks BookManager to flip to the cinematics end page.
 */
using UnityEngine;

public class BookContent_Cinematics : BookContent
{
    public Abstract_SAS_ScriptAction action;
    public GameObject skipButton;

    private bool skipped = false; // prevent multiple calls on skip button

    protected override void OnEnableContent()
    {
        ShowContent();
        AudioController.PlayMusic("cinematicsMusic");
        action.OnDone += CinematicsDone;
        action.Launch();
        skipButton.SetActive(true);
        // Reset on every activation, so Skip works once on each visit.
        skipped = false;
    }
	
    protected override void OnDisableContent()
    {
        skipButton.SetActive(false);
        // Unsubscribing stops a later OnDone from flipping the book after this page has been
        // hidden.
        action.OnDone -= CinematicsDone;
        HideContent();
    }

    // callback from CinematicsAction
    private void CinematicsDone(I_SAS_ScriptAction action)
    {
        bookManager.FlipCinematicsEnd();
    }

    // skipping performs the same steps as done by CinematicsDone
    private void Skip()
    {
        if (skipped) { return;  }
        skipped = true;

        action.Stop();
        bookManager.FlipCinematicsEnd();
    }
}
