/*
 * A static access point to scene-level managers. Four of them are assigned in the inspector on the
 * single ObjectManager instance; the rest forward to each manager's own static instance.
 * Initialized reports whether an ObjectManager has registered. Without one, the inspector-backed
 * properties throw a NullReferenceException, while the forwarding ones return whatever the
 * target's static holds, which may be null.
 */
using UnityEngine;

public class ObjectManager : MonoBehaviour {
	// SINGLETON
	private static ObjectManager instance;
	
	public static bool Initialized {
		get {
			return instance != null;
		}
	}
	
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError("There can NOT be more than one ObjectManager in the scene!");
		}
	}
	
	void OnDestroy () {
		// Only the registered instance clears the static, so destroying a rejected duplicate
		// leaves the real instance reachable.
		if (instance == this) instance = null;
	}
	
	public PrefabManager prefabManager;
	public LevelControl levelControl;
	public WorkerManager workers;
	public ResourceManager resources;

	public static PrefabManager Prefabs {
		get {
			return instance.prefabManager;
		}
	}
	
	public static LevelControl LevelControl {
		get {
			return instance.levelControl;
		}
	}
	
	public static WorkerManager Workers {
		get {
			return instance.workers;
		}
	}
	
	public static ResourceManager Resources {
		get {
			return instance.resources;
		}
	}
	
	public static Shack Shack {
		get {
			return Shack.instance;
		}
	}

	public static GameClock GameClock {
		get {
			return GameClock.instance;
		}
	}
	
	public static GameAudioData GameAudioData {
		get {
			return GameAudioData.Instance;
		}
	}
	
	public static LevelManager LevelManager {
		get {
			return LevelManager.Instance;
		}
	}
	
	public static GoalManager GoalManager {
		get {
			return GoalManager.Instance;
		}
	}

	public static Wizard Wizard {
		get {
			return Wizard.Instance;
		}
	}
	
	public static LevelGUIManager LevelGUIManager {
		get {
			return LevelGUIManager.instance;
		}
	}
	
	public static GameSpeedManager GameSpeedManager {
		get {
			return GameSpeedManager.Instance;
		}
	}
}
