/*
 * One row in the player list: it shows a player preview's name and highlights itself when
 * selected. Selecting a row tints its background and posts PlayerItemSelected with the row as
 * data. Every row listens and un-highlights unless it sent the post, which gives single selection.
 * At Start, the row whose name matches the last player selects itself.
 */
using UnityEngine;

public class PlayerItem : MonoBehaviour {
	private UILabel label;
	private UISprite background;
	private UIImageButton button;
	
	private PlayerPreview pPreview;
	
	/// <summary>
	/// Child components are looked up on first access, so the PlayerPreview setter can write the
	/// label before Start runs.
	/// </summary>
	private UILabel Label {
		get {
			if (label == null) { label = GetComponentInChildren<UILabel>(); }
			return label;
		}
	}
	
	private UISprite Background {
		get {
			if (background == null) { background = GetComponentInChildren<UISprite>(); }
			return background;
		}
	}
	
	private UIImageButton Button {
		get {
			if (button == null) { button = GetComponentInChildren<UIImageButton>(); }
			return button;
		}
	}
	
	public PlayerPreview PlayerPreview {
		get { return pPreview; }
		set {
			// Must be set before Start, which reads Name; a null value makes this setter throw.
			pPreview = value;
			Label.text = pPreview.Name;
		}
	}
	
	void Start () {
		if (this.PlayerPreview.Name.Equals(PlayerManager.Instance.LastPlayer)) {
			Selected();
		} else {
			Deselected();
		}
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayerItemSelected");
	}
	
	void OnDisable () {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayerItemSelected");
	}
	
	private void PlayerItemSelected (NotificationCenter.Notification n) {
		// Posts without data are ignored.
		if (n.Data != null) {
			PlayerItem item = (PlayerItem) n.Data;
			
			// The sender keeps its highlight, so only the newly selected row stays tinted.
			if (item != this) {
				Deselected();
			}
		}
	}
	
	void OnClick () {
		Selected();
	}
	
	private void Selected () {
		ChangeColor(new Color(0.9137255f, 0.6666667f, 0.07058824f, 1.0f));
		
		// Also reaches MMManager, which remembers this row's player name.
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "PlayerItemSelected", this);
	}
	
	private void Deselected () {
		ChangeColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
	}
	
	private void ChangeColor (Color c) {
		// Fades the background color over 0.15 s rather than setting it at once.
		TweenColor.Begin(Background.gameObject, 0.15f, c);
	}
}
