/*
 * AudioSettingsLoader
 * 
 * Applies volume settings on startup
 */

using UnityEngine;
using System.Collections;


public class AudioSettingsLoader : MonoBehaviour {
	
	
	// Use this for initialization
	private IEnumerator Start () {
		// Start runs as a coroutine and applies the volumes only after 0.1 s of game time, not in
		// the first frame.
		yield return new WaitForSeconds(0.1f);
		RefreshAudioVolume();
	}
	
	/// <summary>
	/// Static, so callers need no instance. It reads Settings.Instance on every call, so calling it
	/// again after a volume change applies the current music, sound and NGUI UI volumes.
	/// </summary>
	public static void RefreshAudioVolume() {
		AudioController.SetCategoryVolume("Music", Settings.Instance.MusicVolume);
		AudioController.SetCategoryVolume("Sounds", Settings.Instance.SoundVolume);
		NGUITools.soundVolume = Settings.Instance.SoundVolume;
	}
}
