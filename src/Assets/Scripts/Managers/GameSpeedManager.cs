/*
 * Applies one of three speed multipliers to the game's timed services. On PlayLevelTapped it shows
 * the player's saved speed index on the speed toggle, applies that speed and subscribes to the
 * toggle. Each toggle change stores the index on the player, pushes the matching multiplier to
 * every timed service and posts GameSpeedSet.
 */
using UnityEngine;

public class GameSpeedManager : MonoBehaviour {
	private static GameSpeedManager instance;
	
	/// <summary>
	/// Indexed by the player's SpeedIndex, so the valid indexes run from 0 to the array length
	/// minus 1; index 1 is normal speed with the defaults.
	/// </summary>
	public float[] gameSpeeds = new float[] { 0.75f, 1.00f, 1.333f };
	
	public static GameSpeedManager Instance {
		get {
			return instance;
		}
	}
	
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError("There can NOT be more GameSpeedManager in scene!");
		}
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	public float CurrentSpeed { get; set; }
	
	void OnEnable () {
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayLevelTapped");
	}
	
	void OnDisable () {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayLevelTapped");
	}
	
	void PlayLevelTapped () {
		ObjectManager.LevelGUIManager.speedModeToggle.CurrentFaceIndex = 
			PlayerManager.Instance.Player.SpeedIndex;
		SpeedChanged(PlayerManager.Instance.Player.SpeedIndex);
		// Subscribed after the first apply, so later changes come only from the toggle.
		ObjectManager.LevelGUIManager.speedModeToggle.ToggledEvent += SpeedChanged;
	}
	
	void SpeedChanged (int speedIndex) {
		PlayerManager.Instance.Player.SpeedIndex = speedIndex;
		// An index outside gameSpeeds throws here, after the player's SpeedIndex has already been
		// stored.
		SetGameSpeed(gameSpeeds[speedIndex]);
	}
	
	private void SetGameSpeed (float speed) {
		Services.WorkersWork.Speed = speed;
		Services.WorkersWalk.Speed = speed;
		Services.BanditsWalk.Speed = speed;
		Services.Clock.Speed = speed;
		Services.SpellTime.Speed = speed;
		Services.TimeResources.Speed = speed;
		
		CurrentSpeed = speed;
		
		NotificationCenter.DefaultCenter.PostNotification(
			NotificationCenter.Notification.Create(gameObject, "GameSpeedSet"));
	}
}
