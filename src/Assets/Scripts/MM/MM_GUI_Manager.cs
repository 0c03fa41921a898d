/*
 * Holds the main menu's widget references and switches its panels. Opening the player-select,
 * new-player, options or credits panel disables the four main buttons, and the matching hide call
 * re-enables them. The options widgets are filled from Settings each time they are shown, and
 * MMManager reads them back. The relax checkbox picks which of two labels is visible.
 */
using UnityEngine;

public class MM_GUI_Manager : MonoBehaviour {
	public UIImageButton playBtn;
	public UIImageButton optionsBtn;
	public UIImageButton exitBtn;
	public UIButton changePlayerBtn;
	
	public GameObject newPlayerPanel;
	public GameObject selectPlayerPanel;
	public UIInput playerNameInput;
	public UILabel welcomeLabel;
	public PlayerList playerList;
	
	public GameObject optionsPanel;
	public GameObject creditsPanel;
	public UISlider musicSlider;
	public UISlider soundsSlider;
	public UICheckbox fullscreenToggle;
	public UICheckbox tutorialToggle;
	
	public GameObject playerErrorLabel;
	public UICheckbox relaxedCheckbox;
	public GameObject relaxedLabel;
	public GameObject nonrelaxedLabel;
	
	public void EnableMainBtns () {
		EnableMainBtns(true);
	}
	
	public void DisableMainBtns () {
		EnableMainBtns(false);
	}
	
	/// <summary>
	/// One switch for the play, options, exit and change-player buttons; the public wrappers call
	/// it with true or false.
	/// </summary>
	private void EnableMainBtns (bool enable) {
		playBtn.isEnabled = enable;
		optionsBtn.isEnabled = enable;
		exitBtn.isEnabled = enable;
		changePlayerBtn.isEnabled = enable;
	}
	
	public void ShowSelectPlayer () {
		selectPlayerPanel.SetActive(true);
		// The list is rebuilt every time the panel opens, so players added or deleted since then
		// appear.
		playerList.RefreshPlayerList();
		// Select-player and new-player panels exclude each other; each one's Show call hides the
		// other.
		newPlayerPanel.SetActive(false);
		DisableMainBtns();
	}
	
	public void HideSelectPlayer () {
		selectPlayerPanel.SetActive(false);
		EnableMainBtns();
	}
	
	public void ShowNewPlayer () {
		newPlayerPanel.SetActive(true);
		// Hides any leftover duplicate-name error and brings the relax labels in line with the
		// checkbox's current state.
		playerErrorLabel.SetActive(false);
		ValidateRelax();
		selectPlayerPanel.SetActive(false);
		DisableMainBtns();
		
		// Puts keyboard focus in the name field, so the player can type at once.
		playerNameInput.selected = true;
	}
	
	public void HideNewPlayer () {
		newPlayerPanel.SetActive(false);
		EnableMainBtns();
	}
	
	public void ShowOptions () {
		optionsPanel.SetActive(true);
		// Options and credits exclude each other in the same way; showing either hides the other.
		creditsPanel.SetActive(false);
		DisableMainBtns();
		
		// Sliders and toggles are reloaded from Settings on every open, which also happens when
		// coming back from credits.
		musicSlider.sliderValue = Settings.Instance.MusicVolume;
		soundsSlider.sliderValue = Settings.Instance.SoundVolume;
		fullscreenToggle.isChecked = Settings.Instance.Fullscreen;
		tutorialToggle.isChecked = Settings.Instance.ShowTutorial;
	}
	
	public void HideOptions () {
		optionsPanel.SetActive(false);
		EnableMainBtns();
	}
	
	public void ShowCredits () {
		creditsPanel.SetActive(true);
		optionsPanel.SetActive(false);
		DisableMainBtns();
	}
	
	public void OnRelax () {
		ValidateRelax();
	}
	
	private void ValidateRelax () {
		// Exactly one of the two labels is active at any time, chosen by the checkbox.
		relaxedLabel.SetActive(relaxedCheckbox.isChecked);
		nonrelaxedLabel.SetActive(!relaxedCheckbox.isChecked);
	}
}
