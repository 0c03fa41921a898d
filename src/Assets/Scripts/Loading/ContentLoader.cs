/*
 * Loads three scenes additively, one after another: config, then the level, then the GUI. It
 * broadcasts overall progress as LoadingProgressChanged notifications carrying a
 * LoadingProgressBean. When all three are done it sets ContentLoaded, posts ContentLoaded a frame
 * later and, in manual mode, posts PlayLevelTapped itself shortly after that. The level name comes
 * from MapLoadingLevelInfo unless manualLoad selects manualLvlName.
 */
using UnityEngine;
using System.Collections;

public class ContentLoader : MonoBehaviour {

	private static ContentLoader instance;

	private bool contentLoaded;
	
	public bool manualLoad;
	public string manualLvlName = "lvl1";
	
	public string guiSceneName = "guiScene";
	public string configSceneName = "config_A";
	private string lvlName;

	/// <summary>
	/// These are the weights of the phases in the overall progress, and the defaults sum to 1 (0.75
	/// + 0.2 + 0.05).
	/// </summary>
	public float contentLoadingPerc = 0.75f;
	public float guiLoadingPerc = 0.2f;
	public float configLoadingPerc = 0.05f;
	public float updateInterval = 0.5f;
	
	private AsyncOperation op;
	
	public static ContentLoader Instance {
		get {
			return instance;
		}
	}

	void Awake() {
		// assure only one instance!
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogWarning("Only one instance of ContentLoader is acceptable!");
		}
	}
	
	void OnDestroy() {
		instance = null;
	}
	
	public bool ContentLoaded {
		get {
			return contentLoaded;
		}
		private set {
			contentLoaded = value;
		}
	}

	void Start () {
		lvlName = manualLoad ? manualLvlName : MapLoadingLevelInfo.Instance.LevelToLoad;
		StartCoroutine(LoadContent());
	}
	
	IEnumerator LoadContent() {
		ContentLoaded = false;
		float lastInterval = 0;
		float timeNow = 0;
		
		op = Application.LoadLevelAdditiveAsync(configSceneName);
		while (!op.isDone) {
			timeNow = Time.realtimeSinceStartup;
			// Posts at most once per updateInterval seconds of real time, so listeners are not
			// flooded every frame.
			if (timeNow > lastInterval + updateInterval) {
				lastInterval = timeNow;
				NotificationCenter.DefaultCenter.PostNotification(gameObject, "LoadingProgressChanged",
						LoadingProgressBean.FromProgress(configLoadingPerc * op.progress));
			}
			yield return 0;
		}
		
		op = Application.LoadLevelAdditiveAsync(lvlName);
		while (!op.isDone) {
			
			timeNow = Time.realtimeSinceStartup;
			
			if (timeNow > lastInterval + updateInterval) {
				lastInterval = timeNow;
				// The level phase maps onto the range after config: with the defaults, op.progress
				// 0.5 gives 0.05 + 0.5 * 0.75 = 0.425.
				NotificationCenter.DefaultCenter.PostNotification(gameObject, "LoadingProgressChanged",
						LoadingProgressBean.FromProgress(configLoadingPerc + op.progress * contentLoadingPerc));
			}
			
			yield return 0;
		}
				
		op = Application.LoadLevelAdditiveAsync(guiSceneName);
		while (!op.isDone) {
			
			timeNow = Time.realtimeSinceStartup;
			
			if (timeNow > lastInterval + updateInterval) {
				lastInterval = timeNow;
				NotificationCenter.DefaultCenter.PostNotification(gameObject, "LoadingProgressChanged",
						LoadingProgressBean.FromProgress(configLoadingPerc + contentLoadingPerc + guiLoadingPerc * op.progress));
			}
			
			yield return 0;
		}
		
		ContentLoaded = true;
		
		// One frame passes between setting ContentLoaded and posting the notification.
		yield return 0;
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "ContentLoaded");
		
		if (manualLoad) {
			yield return new WaitForSeconds(0.2f);
			NotificationCenter.DefaultCenter.PostNotification(gameObject, "PlayLevelTapped");
		}
	}
}
