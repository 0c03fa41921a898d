/*
 * Drives the player-selection page of the book. It remembers the player item named by the last
 * "PlayerItemSelected" notification and keeps the select and delete buttons enabled only while one
 * is held. "PlayerItemDeselected" clears the item, disables both buttons and resets the two
 * labels. Selecting makes that player current, waits half a second and then calls
 * bookManager.FlipMM(). Deleting removes the player, refreshes the list and posts a deselection.
 * Both observers live only while the content is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BookContent_Players : BookContent
{
    public PlayerList playerList;
    private PlayerItem lastSelectedPlayerItem;
    public UIButton selectPlayerButton;
    public UIButton deletePlayerButton;
	public PlayerItemSelectedLabel playerNameLabel;
	public PlayerItemSelectedLabel storyLabel;


    public void PlayersCreateNewTapped()
    {
        bookManager.FlipNewPlayer();
    }

    public void PlayersDeleteTapped()
    {
        // Precondition: a player item is selected, which is the only state in which the delete
        // button is enabled.
        PlayerManager.Instance.DeletePlayer(lastSelectedPlayerItem.PlayerPreview.Name);
        playerList.RefreshPlayerList();
        // This object receives its own deselection, which drops the reference to the deleted item
        // and disables both buttons again.
        NotificationCenter.DefaultCenter.PostNotification(gameObject, "PlayerItemDeselected");
    }

    public void PlayersSelectTapped()
    {
        StartCoroutine(PlayersSelectTappedCoroutine());
    }



    IEnumerator PlayersSelectTappedCoroutine()
    {

        // Re-selecting the player already stored as LastPlayer skips SetCurrentPlayer but still
        // flips the page.
        if (lastSelectedPlayerItem.PlayerPreview.Name.Equals(PlayerManager.Instance.LastPlayer) == true)
        {
            Debug.Log("Same player is about to be set as current player. Skipping.");
        }
        else
        {
            PlayerManager.Instance.SetCurrentPlayer(lastSelectedPlayerItem.PlayerPreview.Name);
        }

        // Animate.
		yield return new WaitForSeconds(0.5f);
        bookManager.FlipMM();
    }


    protected override void OnEnableContent()
    {
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayerItemSelected");
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayerItemDeselected");
        // Called directly with null so the page always opens with nothing selected, both buttons
        // off and the labels reset.
        PlayerItemDeselected(null);
        ShowContent();

        playerList.RefreshPlayerList();
    }

    protected override void OnDisableContent()
    {
        HideContent();

        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayerItemSelected");
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayerItemDeselected");
    }


    void PlayerItemSelected(NotificationCenter.Notification n)
    {
        // Selections that carry no item are ignored, so the previous selection and button state
        // stay as they were.
        if (n.Data == null)
        {
            return;
        }
        lastSelectedPlayerItem = (PlayerItem) n.Data;

        selectPlayerButton.isEnabled = true;
        deletePlayerButton.isEnabled = true;
    }


    void PlayerItemDeselected(NotificationCenter.Notification n)
    {
        lastSelectedPlayerItem = null;

        selectPlayerButton.isEnabled = false;
        deletePlayerButton.isEnabled = false;

        playerNameLabel.PlayerItemDeselected(n);
        storyLabel.PlayerItemDeselected(n);
    }



}
