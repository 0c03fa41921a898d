/*
 * A singleton that survives scene loads and serves English texts by key from Application.dataPath
 * plus /Data/Languages/English.txt, read into a LanguageDataPool on the first lookup. A missing
 * key logs a warning and comes back as "!!! " plus the key, so gaps show on screen.
 * RefreshLocalization rereads the file and posts LocalizationChanged.
 */
using UnityEngine;

public class Languages : MonoBehaviour {

	private static Languages instance;

	/// <summary>
	/// Uses the instance already in the scene, or creates one on a new Languages object, and marks
	/// that object DontDestroyOnLoad.
	/// </summary>
	public static Languages Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(Languages)) as Languages;
				if (instance == null) {
					instance = new GameObject("Languages").AddComponent<Languages>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	private const string dataFile = "/Data/Languages/English.txt";

	private LanguageDataPool pool;

	private LanguageDataPool Pool {
		get {
			if (pool == null) {
				pool = new LanguageDataPool(Application.dataPath + dataFile);
			}
			return pool;
		}
	}

	void Awake() {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			// A second instance removes only its own component; the GameObject it sits on stays.
			Destroy(this);
		}
	}

	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}

	public LanguageDataPool.Item GetLocalizedItem(string key) {
		return Pool.GetItem(key);
	}

	public string GetLocalizedValue(LanguageDataPool.Item item) {
		// The item must not be null; GetLocalizedValue(string) checks for null before calling
		// this.
		return item.text;
	}

	public string GetLocalizedValue(string key) {
		LanguageDataPool.Item item = GetLocalizedItem(key);
		if (item == null) {
			Debug.LogWarning("Missing localization key: " + key);
			return "!!! " + key;
		}
		return GetLocalizedValue(item);
	}

	public void SimpleLocalization(UILabel label, string key) {
		label.text = GetLocalizedValue(key);
	}

	public void ApplyProperties(UILabel label, string key) {
		SimpleLocalization(label, key);
	}

	public void RefreshLocalization() {
		pool = new LanguageDataPool(Application.dataPath + dataFile);
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "LocalizationChanged");
	}
}
