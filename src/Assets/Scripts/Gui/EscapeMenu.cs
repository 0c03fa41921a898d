/*
 * Pause menu. Show fills the sliders and checkbox from Settings, pauses the game, disables level
 * requests and clears the request exception, remembering all three prior states. Hide restores
 * exactly those states. The slider and checkbox callbacks write to Settings and audio immediately.
 * Exit, back and restart each save Settings before acting.
 */
using UnityEngine;

public class EscapeMenu : MonoBehaviour
{
	public GameObject panelToShow;
	
	private bool wasPausedBeforeMenu;
	private bool wereRequestsDisabledBeforeMenu;
    private LevelControl.ILevelControlRequestSource rDException;
	
	private bool isShown;

    public UISlider musicSlider;
    public UISlider soundSlider;
    public UICheckbox tutorialCheckbox;


	public void Show()
	{
		// This guard stops a second Show from overwriting the saved states with the menu's own
		// paused, disabled state.
		if (isShown)
		{
			return;
		}

		isShown = true;
		panelToShow.SetActive(true);

        this.musicSlider.sliderValue = Settings.Instance.MusicVolume;
        this.soundSlider.sliderValue = Settings.Instance.SoundVolume;
        this.tutorialCheckbox.isChecked = Settings.Instance.ShowTutorial;


		wasPausedBeforeMenu = Services.Pause.IsPaused();
		Services.Pause.PauseGame();

		wereRequestsDisabledBeforeMenu = ObjectManager.LevelControl.RequestsDisabled
		;
		ObjectManager.LevelControl.RequestsDisabled = true;

        rDException = ObjectManager.LevelControl.RequestsDisabledException;
        // Clearing the exception makes the disable cover every request source while the menu is
        // open; Hide puts the saved exception back.
        ObjectManager.LevelControl.RequestsDisabledException = null;
	}
	
	
	private void Hide()
	{
		if (!isShown)
		{
			return;
		}
		
		isShown = false;
		panelToShow.SetActive(false);

		// The game is unpaused only if it was running before the menu opened, so a pause set
		// elsewhere survives closing the menu.
		if (!wasPausedBeforeMenu)
		{
			Services.Pause.UnpauseGame();
		}

        ObjectManager.LevelControl.RequestsDisabled = wereRequestsDisabledBeforeMenu;
        ObjectManager.LevelControl.RequestsDisabledException = rDException;
	}


    private void ExitToMap()
    {
        Settings.Instance.Save();
        ObjectManager.LevelManager.LoadMapPrematurely();
    }

    private void BackToGame()
    {
        Settings.Instance.Save();
        this.Hide();
    }

    private void Restart()
    {
        Settings.Instance.Save();
        ObjectManager.LevelManager.ReloadLevel();
    }

    private void OnMusicChange(float value)
    {
        Settings.Instance.MusicVolume = value;
        AudioController.SetCategoryVolume("Music", value);
    }

    private void OnSoundChange(float value)
    {
        Settings.Instance.SoundVolume = value;
        AudioController.SetCategoryVolume("Sounds", value);
		// The sound volume also goes to NGUITools, so UI sounds follow the same slider.
		NGUITools.soundVolume = value;
    }

    private void OnTutorialChange(bool isChecked)
    {
        Settings.Instance.ShowTutorial = isChecked;
    }
}
