/*
 * Handles the main menu's button callbacks and player management, passing visual changes to the
 * MM_GUI_Manager on the same object. At Start the main buttons stay disabled for one second while
 * the music starts. Then either the new-player panel opens, when there is no last player, or a
 * welcome label greets the last player. Row selections arrive as PlayerItemSelected and are
 * remembered by name for the select and delete buttons. The volume sliders apply at once, while
 * Apply saves every setting and then applies the graphics settings.
 */
using UnityEngine;
using System.Collections;

public class MMManager : MonoBehaviour {
	private static MMManager instance;
	private MM_GUI_Manager gui;
	
	public string mapName = "Map";
	
	/// <summary>
	/// Empty means no row is selected; the select button then does nothing.
	/// </summary>
	private string selectedPlayerName = string.Empty;
	
	public static MMManager Instance {
		get {
			return instance;
		}
	}
	
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogWarning("Only one instance of MMManager is acceptable!");
		}
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	private MM_GUI_Manager Gui {
		get {
			// Looked up on first use; the GUI manager must sit on the same GameObject.
			if (gui == null) { gui = GetComponent<MM_GUI_Manager>(); }
			return gui;
		}
	}
	
	void OnEnable () {
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayerItemSelected");
	}
	
	void OnDisable () {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayerItemSelected");
	}
	
	private void PlayerItemSelected (NotificationCenter.Notification n) {
		if (n.Data != null) {
			PlayerItem item = (PlayerItem) n.Data;
			selectedPlayerName = item.PlayerPreview.Name;
		}
	}
	
	IEnumerator Start () {
		Gui.DisableMainBtns();
		AudioSettingsLoader.RefreshAudioVolume();
		AudioController.PlayMusic("MMMusic");
		
		// The one-second wait is in scaled game time.
		yield return new WaitForSeconds(1.0f);
		
		if (!PlayerManager.Instance.LastPlayerExists) {
			Gui.ShowNewPlayer();
		} else {
			RefreshWelcomeLabel();
			Gui.EnableMainBtns();
		}
	}
	
	void RefreshWelcomeLabel () {
		// Styling comes from the localized entry, then the text is replaced by the localized
		// greeting, a space, the last player's name and "!".
		Languages.Instance.ApplyProperties(Gui.welcomeLabel, "mm_welcome");
		Gui.welcomeLabel.text = Languages.Instance.GetLocalizedValue("mm_welcome") + " " + 
			PlayerManager.Instance.LastPlayer + "!";
	}
	
	public void PlayTapped () {
		Services.Scene.StandardLoadScene(mapName);
	}
	
	public void OptionsTapped () {
		Gui.ShowOptions();
	}
	
	public void ExitTapped () {
		Debug.Log("Application quitting");
		Application.Quit();
	}
	
	public void CreatePlayerTapped () {
		// An empty name is ignored; a name already taken shows the error label instead of creating
		// the player.
		if (!string.IsNullOrEmpty(Gui.playerNameInput.text)) {
			if (PlayerManager.Instance.ContainsPlayerName(Gui.playerNameInput.text)) {
				StartCoroutine(ShowPlayerErrorLabel());
			} else {
				PlayerManager.Instance.CreateNewPlayer(Gui.playerNameInput.text, Gui.relaxedCheckbox.isChecked);
				Gui.HideNewPlayer();
				RefreshWelcomeLabel();
			}
		}
	}
	
	/// <summary>
	/// Shows the error label for 2 seconds, then hides it.
	/// </summary>
	IEnumerator ShowPlayerErrorLabel () {
		Gui.playerErrorLabel.SetActive(true);
		yield return new WaitForSeconds(2.0f);
		Gui.playerErrorLabel.SetActive(false);
	}
	
	public void SelectPlayerTapped () {
		if (!string.IsNullOrEmpty(selectedPlayerName)) {
			// Selecting the player who is already current only closes the panel and skips the
			// switch.
			if (!selectedPlayerName.Equals(PlayerManager.Instance.LastPlayer)) {
				PlayerManager.Instance.SetCurrentPlayer(selectedPlayerName);
				RefreshWelcomeLabel();
			}
			
			Gui.HideSelectPlayer();
		}
	}
	
	public void AddPlayerTapped () {
		Gui.ShowNewPlayer();
	}
	
	public void DeletePlayerTapped () {
		// The list and label refresh only when DeletePlayer reports success; the selection is then
		// cleared, so the next tap targets no removed name.
		if (PlayerManager.Instance.DeletePlayer(selectedPlayerName)) {
			Gui.playerList.RefreshPlayerList();
			selectedPlayerName = string.Empty;
			RefreshWelcomeLabel();
		}
	}
	
	public void ChangePlayerTapped () {
		Gui.ShowSelectPlayer();
	}
	
	public void ApplyTapped () {
		Settings.Instance.MusicVolume = Gui.musicSlider.sliderValue;
		Settings.Instance.SoundVolume = Gui.soundsSlider.sliderValue;
		Settings.Instance.Fullscreen = Gui.fullscreenToggle.isChecked;
		Settings.Instance.ShowTutorial = Gui.tutorialToggle.isChecked;
		
		// Settings.Save runs only here; slider changes made before Apply are live but not saved.
		Settings.Instance.Save();
		
		AudioSettingsLoader.RefreshAudioVolume();
		
		Gui.HideOptions();
		
		// Graphics settings apply last, after the options panel has closed.
		GraphicsSettingsNew.GetInstance().ApplySettings();
	}
	
	public void CreditsTapped () {
		Gui.ShowCredits();
	}
	
	/// <summary>
	/// Live volume preview: writes into Settings and refreshes the audio at once, without saving.
	/// </summary>
	public void MusicSliderChanged (float sliderValue) {
		Settings.Instance.MusicVolume = sliderValue;
		AudioSettingsLoader.RefreshAudioVolume();
	}
	
	public void SoundsSliderChanged (float sliderValue) {
		Settings.Instance.SoundVolume = sliderValue;
		AudioSettingsLoader.RefreshAudioVolume();
	}
	
	public void BackCreditsTapped () {
		// Going back from credits reopens options, which reloads the widgets from Settings.
		Gui.ShowOptions();
	}
}
