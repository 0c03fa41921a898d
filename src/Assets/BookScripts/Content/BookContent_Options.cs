/*
 * Options page. Activation copies the current settings into its sliders and checkbox, and volume
 * changes reach the audio at once. Apply saves the settings, applies graphics settings when an
 * instance exists and flips back to the main menu.
 */
using UnityEngine;

public class BookContent_Options : BookContent
{
    public UISlider musicSlider;
    public UISlider soundSlider;
    public UICheckbox fsCheckbox;
 
    #region options
	
	protected override void OnEnableContent ()
	{
		musicSlider.sliderValue = Settings.Instance.MusicVolume;
		soundSlider.sliderValue = Settings.Instance.SoundVolume;
        fsCheckbox.isChecked = Settings.Instance.Fullscreen;
	
        ShowContent();
	}
	
    protected override void OnDisableContent ()
	{
        HideContent();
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
        // Also sets the NGUITools volume, so UI sounds follow the same slider.
        NGUITools.soundVolume = value;
	}
	
	private void OnFullscreenTapped(bool ticked)
	{
		// Only recorded in Settings; this handler does not change the display mode itself.
		Settings.Instance.Fullscreen = ticked;
	}
	
	private void ApplyTapped()
	{
        Settings.Instance.Save();
		if(GraphicsSettingsNew.GetInstance() != null)
		{
			GraphicsSettingsNew.GetInstance().ApplySettings();
		} else {
			Debug.LogWarning("No GraphicsSettingsNew found! Graphics settings can not be applied!");
		}
		bookManager.FlipMM();
	}
	
	#endregion
}
