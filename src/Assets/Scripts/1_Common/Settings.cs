/*
 * Holds the player's music and sound volumes and the fullscreen and tutorial flags as a scene
 * singleton. They are loaded from PlayerPrefs in Awake and written back only when Save is called;
 * the setters change memory only.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
	private readonly string musicKey = "musicVolume";
	private readonly string soundKey = "soundVolume";
	private readonly string fullscreenKey = "fullscreen";
	private readonly string showTutorialKey = "showTutorial";
	
	private float musicVolume = 1.0f;
	private float soundVolume = 1.0f;
	private bool fullscreen = true;
	private bool showTutorial = true;

	/// <summary>
	/// On first use, looks for a Settings in the scene. If there is none, it creates one on a new
	/// GameObject with a DontDestroyOnLoad component, and it logs an error when this happens in the
	/// editor outside play mode.
	/// </summary>
	private static Settings instance = null;
	public static Settings Instance {
		get {
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(Settings)) as Settings;
				if (instance == null)
				{
					if(Application.isEditor && !Application.isPlaying){
						Debug.LogError("Could not locate a Settings object. You have to have exactly one Settings in the scene.");
					}
					GameObject obj = new GameObject();
					obj.name = "Settings";
					obj.AddComponent(typeof(DontDestroyOnLoad));
					instance = obj.AddComponent(typeof(Settings)) as Settings;
				}
			}
			return instance;
		}
	}
    
    private void Awake() {
		Load ();
    }

	public float MusicVolume {
		get {
			return musicVolume;
		}
		set {
			musicVolume = value;
		}
	}

	public float SoundVolume {
		get {
			return soundVolume;
		}
		set {
			soundVolume = value;
		}
	}

	public bool Fullscreen {
		get {
			return fullscreen;
		}
		set {
			fullscreen = value;
		}
	}

	public bool ShowTutorial {
		get {
			return showTutorial;
		}
		set {
			showTutorial = value;
		}
	}

	public void Save ()
	{
		PlayerPrefs.SetFloat(musicKey, MusicVolume);
		PlayerPrefs.SetFloat(soundKey, SoundVolume);
		// Booleans are stored as ints, 1 or 0, and Load reads any value other than 1 as false.
		PlayerPrefs.SetInt (fullscreenKey, Fullscreen ? 1 : 0);
		PlayerPrefs.SetInt (showTutorialKey, ShowTutorial ? 1 : 0);
	}

	public void Load ()
	{
		// Missing keys fall back to defaults: music 0.5, sound 0.7, fullscreen and tutorial on.
		// These differ from the 1.0 field initialisers, which Awake overwrites.
		MusicVolume = PlayerPrefs.HasKey(musicKey) ? PlayerPrefs.GetFloat(musicKey) : 0.5f;
		SoundVolume = PlayerPrefs.HasKey(soundKey) ? PlayerPrefs.GetFloat(soundKey) : 0.7f;
		Fullscreen = PlayerPrefs.HasKey(fullscreenKey) ? (PlayerPrefs.GetInt(fullscreenKey) == 1 ? true : false) : true;
		ShowTutorial = PlayerPrefs.HasKey(showTutorialKey) ? (PlayerPrefs.GetInt(showTutorialKey) == 1 ? true : false) : true;
	}
}
