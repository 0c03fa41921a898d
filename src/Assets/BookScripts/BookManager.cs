/*
 * Drives the menu book. Each public Flip method sets the speed, asks BookFlip to move to a page
 * and hides all content while the page turns, then shows the matching content once flipDone fires.
 * Each completion handler unsubscribes itself, so it runs only for the flip that registered it.
 * When BookFlip reports it is already on the page, no handler is registered, because flipDone has
 * already fired. In that case FlipPlayers and FlipNewPlayer show their content directly, while the
 * other flips leave the content as it is.
 */
using UnityEngine;

public class BookManager : MonoBehaviour {
	
	#region enabling/disabling content

	public GameObject mmContent;
	public GameObject optionsContent;
	public GameObject playersContent;
    public GameObject newPlayerContent;
    public GameObject cinematicsContent;
    public GameObject cinematicsEndContent;

	public BookFlip bookFlip;

    /// <summary>
    /// Each helper below activates at most one of the six content objects and deactivates the rest.
    /// </summary>
    private void EnableContent(bool mm, bool options, bool players, bool newPlayer, bool cinematics, bool cinematicsEnd)
	{
		mmContent.SetActive(mm);
		optionsContent.SetActive(options);
		playersContent.SetActive(players);
        newPlayerContent.SetActive(newPlayer);
        cinematicsContent.SetActive(cinematics);
        cinematicsEndContent.SetActive(cinematicsEnd);
	}
	
	private void HideAllContent() 	{ EnableContent(false, false, false, false, false, false); }
	private void ShowMMContent()	{ EnableContent(true,  false, false, false, false, false); }
	private void ShowOptionsContent() { EnableContent(false, true,  false, false, false, false); }
	private void ShowPlayersContent() { EnableContent(false, false, true,  false, false, false); }
    private void ShowNewPlayersContent() { EnableContent(false, false, false, true,  false, false); }
    private void ShowCinematicsContent() { EnableContent(false, false, false, false, true,  false); }
    private void ShowCinematicsEndContent() { EnableContent(false, false, false, false, false, true); }
	
	#endregion
	
	#region flip to categories
	
	public void FlipMMImmediately()
	{
		bookFlip.FlipMMImmediately();
		// Set by hand because the immediate jump skips BookFlip.Update, which is what normally
		// restores commonSpeed.
		bookFlip.Speed = bookFlip.commonSpeed;
		ShowMMContent();
	}
	
	public void FlipMM()
	{
		FlipMM(bookFlip.commonSpeed);
	}
	
	
	/// <summary>
	/// On entry, a missing last player sends the book straight to the new-player page; either flip
	/// runs at the slow intro speed.
	/// </summary>
	public void FlipMMIntro()
	{
		if (PlayerManager.Instance.LastPlayerExists)
		{
			FlipMM(bookFlip.introSpeed);
		} else {
			FlipNewPlayer(bookFlip.introSpeed);
		}
	}
	
	private void FlipMM(float speed)
	{
		bookFlip.Speed = speed;
		if (bookFlip.FlipMM())
		{
			bookFlip.flipDone += MMFlipped;
			HideAllContent();
		}
	}
	
	private void MMFlipped()
	{
		bookFlip.flipDone -= MMFlipped;
		ShowMMContent();
	}
	
	/// <summary>
	/// No speed is set here, so this flip uses the current BookFlip.Speed, which a finished flip
	/// leaves at commonSpeed.
	/// </summary>
	public void FlipOptions()
	{
		if (bookFlip.FlipOptions())
		{
			bookFlip.flipDone += OptionsFlipped;
			HideAllContent();
		}
	}
	
	private void OptionsFlipped()
	{
		bookFlip.flipDone -= OptionsFlipped;
		ShowOptionsContent();
	}
	
	public void FlipPlayers()
	{
		if (bookFlip.FlipPlayers())
		{
			bookFlip.flipDone += PlayersFlipped;
			HideAllContent();
		}
		else ShowPlayersContent();
	}
	
	private void PlayersFlipped()
	{
		bookFlip.flipDone -= PlayersFlipped;
		ShowPlayersContent();
	}
	
	public void FlipNewPlayer()
	{
		FlipNewPlayer(bookFlip.commonSpeed);
	}
	
	private void FlipNewPlayer(float speed)
	{
		bookFlip.Speed = speed;
		if (bookFlip.FlipNewPlayer())
		{
			bookFlip.flipDone += NewPlayerFlipped;
			HideAllContent();
		}
		else ShowNewPlayersContent();
	}
	
	private void NewPlayerFlipped()
	{
		bookFlip.flipDone -= NewPlayerFlipped;
		ShowNewPlayersContent();
	}

    public void FlipCinematics()
	{
        if (bookFlip.FlipStartCinematics())
		{
            bookFlip.flipDone += CinematicsFlipped;
			HideAllContent();
		}
	}
	
    private void CinematicsFlipped()
	{
        bookFlip.flipDone -= CinematicsFlipped;
        ShowCinematicsContent();
	}

    public void FlipCinematicsEnd()
    {
        // This page is reached at exitSpeed; BookFlip goes back to commonSpeed once the flip
        // completes.
        bookFlip.Speed = bookFlip.exitSpeed;
        if (bookFlip.FlipEndCinematics())
        {
            bookFlip.flipDone += CinematicsEndFlipped;
            HideAllContent();
        }
    }

    private void CinematicsEndFlipped()
    {
        bookFlip.flipDone -= CinematicsEndFlipped;
        ShowCinematicsEndContent();
    }

	#endregion
	
	#region exit button action
	
	/// <summary>
	/// Quits without turning the book.
	/// </summary>
	public void FlipExit()
	{
		Debug.Log("Quitting app");
		Application.Quit();
	}
	
	#endregion
}
