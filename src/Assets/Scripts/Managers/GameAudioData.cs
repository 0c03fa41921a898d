/*
 * Registers itself in Awake as the scene's single GameAudioData, logs an error for any second copy
 * and clears the static reference when destroyed; it holds no other data.
 */
using UnityEngine;

public class GameAudioData : MonoBehaviour {
	// SINGLETON
	private static GameAudioData instance;
	public static GameAudioData Instance {
		get {
			return instance;
		}
	}
	
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError("There can NOT be more GameAudioData in scene!");
		}
	}
	
	void OnDestroy () {
		instance = null;
	}
}
