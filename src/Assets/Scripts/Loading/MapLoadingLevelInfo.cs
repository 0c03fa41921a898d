/*
 * A singleton that requires a DontDestroyOnLoad component and holds the name of the level to load
 * and the index of the level being played. Other loaders such as ContentLoader read these values
 * from it.
 */
using UnityEngine;

[RequireComponent(typeof(DontDestroyOnLoad))]
public class MapLoadingLevelInfo : MonoBehaviour {
	
	private static MapLoadingLevelInfo instance;
	
	private string levelToLoad;
	
	/// <summary>
	/// Stays -1 until a level index is assigned.
	/// </summary>
	private int currentlyPlayingLevelIndex = -1;

	public static MapLoadingLevelInfo Instance {
		get {
			return instance;
		}
	}

	void Awake() {
	
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError("There can NOT be more than one MapLoadingLevelInfo in the scene!");
		}
	}
	
	void OnDestroy() {
		instance = null;
	}
	
	public string LevelToLoad {
		get {
			return levelToLoad;
		}
		set {
			levelToLoad = value;	
		}
	}
	
	public int CurrentlyPlayingLevelIndex {
		get {
			return currentlyPlayingLevelIndex;
		}
		set {
			currentlyPlayingLevelIndex = value;
		}
	}
	
	
	
}
