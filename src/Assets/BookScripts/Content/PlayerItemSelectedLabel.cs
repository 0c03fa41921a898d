/*
 * Rewrites its UILabel as player items are selected and deselected. On selection it appends the
 * item's name or trait, chosen by type, either to an empty string or to the label's original text
 * plus a space. On deselection it restores the original text, or clears the label when clearText
 * is set.
 */
using UnityEngine;
using System.Collections;

public class PlayerItemSelectedLabel : MonoBehaviour
{
	
	public bool clearText;
	public TYPE type;
	
	string defaultString;
	
	
	UILabel label;
	UILabel Label
	{
		get
		{
			if (label == null)
			{
				label = GetComponent<UILabel>();
				// The original text is captured lazily on the first Label access, so every write
				// has to go through Label and not through the field.
				defaultString = label.text; // taken before anything writes to it
			}
			return label;	
		}
	}

	
	

	
	void OnEnable()
	{
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayerItemSelected");
        NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayerItemDeselected");
	}
	
	void OnDisable()
	{
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayerItemSelected");
        NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayerItemDeselected");
	}

	
	void PlayerItemSelected(NotificationCenter.Notification n)
	{		
		if (n.Data == null)
		{
			return;
		}

		PlayerItem playerItem = (PlayerItem) n.Data;
		if (clearText)
		{
			Label.text = string.Empty;
		}
		else
		{
			// For example, an original text "Trait:" and a selected trait "Brave" become "Trait:
			// Brave".
			Label.text = defaultString + " ";
		}
        string st = string.Empty;
        if (type == TYPE.NAME)
        {
            st = playerItem.PlayerPreview.Name;
        }

        if (type == TYPE.TRAIT)
        {
            st = playerItem.PlayerPreview.Trait;
        }

		Label.text = Label.text + st;
	}
	
	
	public void PlayerItemDeselected(NotificationCenter.Notification n)
	{
		if (clearText)
		{
			Label.text = string.Empty;
		}
		else
		{
			Label.text = defaultString;
		}
	}


    public enum TYPE
    {
        NAME,
        TRAIT
    }
}
