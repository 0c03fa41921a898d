/*
 * New-player page. Activation shows a placeholder name, disables the create button, turns relaxed
 * mode on and starts polling the name field. Creating a player from the entered name and the
 * relaxed flag returns the book to the main menu; cancelling goes to the players page.
 */
using UnityEngine;
using System.Collections;

public class BookContent_NewPlayer : BookContent {
	
	public UIInput newPlayerNameInput;
	public UIButton createNewPlayerButton;
    public UICheckbox relaxedCheckbox;
    public UILabel relaxedDesc;

	private string defaultNewPlayerText;

    public string relaxedOn_key = "book_newPlayer_relaxedMode_on";
    public string relaxedOff_key = "book_newPlayer_relaxedMode_off";

    #region create player

    private IEnumerator CheckButton()
	{
		while (true)
		{
			 // The wait comes before the first check, so defaultNewPlayerText, which is assigned
			 // just after StartCoroutine, is already set when it is read. Unity stops this endless
			 // loop when the GameObject is deactivated, and each activation starts a new one.
			 yield return new WaitForSeconds(0.5f);
			 // if text written, button is enabled
			 bool nonDefault = !(defaultNewPlayerText.Equals(newPlayerNameInput.text));
			 bool nonEmpty   = newPlayerNameInput.text.Length > 0;
			 bool playerNameOk = nonDefault && nonEmpty;
			 createNewPlayerButton.isEnabled = playerNameOk;
		} 
	}

    protected override void OnEnableContent()
	{
		// check button status
		StartCoroutine(CheckButton());
		
		// write default text and discard input just in case
		defaultNewPlayerText = Languages.Instance.GetLocalizedValue("book_newPlayer_def_name");
		newPlayerNameInput.label.text = defaultNewPlayerText;
		// Half-transparent black marks the label text as a placeholder.
		newPlayerNameInput.label.color = new Color(0,0,0,.5f);
		createNewPlayerButton.isEnabled = false;

        // reset relaxed mode
        relaxedCheckbox.isChecked = true;
        RefreshRelaxedDesc();
		
		// show the input
		ShowContent();
	}
	
    protected override void OnDisableContent()
	{
		HideContent();
	}

    private void RefreshRelaxedDesc()
    {
        Languages.Instance.SimpleLocalization(relaxedDesc, relaxedCheckbox.isChecked ? relaxedOn_key : relaxedOff_key);
    }
	
    public void NewPlayerCancelTapped()
	{
		bookManager.FlipPlayers();
	}
	
    public void NewPlayerCreateTapped()
	{
		// get written names, create a new player and start it
		if (IsNameAcceptable(newPlayerNameInput.text))
		{
            PlayerManager.Instance.CreateNewPlayer(newPlayerNameInput.text, relaxedCheckbox.isChecked);
			bookManager.FlipMM();
			NotificationCenter.DefaultCenter.PostNotification(gameObject, "PlayerItemDeselected");
		}
	}
	
	private bool IsNameAcceptable(string name)
	{
		return !string.IsNullOrEmpty(name);
	}

    /// <summary>
    /// The argument is ignored; the description follows the checkbox's current state.
    /// </summary>
    private void OnRelaxedTapped(bool ticked)
    {
        RefreshRelaxedDesc();
    }

    #endregion
}
