/*
 * Drives one level's lifecycle through notifications. A play tap starts the music and marks the
 * level as played, and tap-to-play unpauses the game and releases the bandits. Clock events lower
 * the star to reward, and finishing all goals or running out of time stops the level. Results are
 * written to the current player and saved at once. Map, outro and reload scene changes all pass
 * through one coroutine, which stops and cleans up the level before loading.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour {
	// SINGLETON
	private static LevelManager instance;

	public static LevelManager Instance {
		get {
			return instance;
		}
	}
	
	void Awake () {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError("There can NOT be more LevelManagers in scene!");
		}
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	// -----
	// Level creation
	public int levelCount = 40;
	public bool useNearlyDoneTaskFeature = true;
	public float nearlyDoneTaskTime = 1.0f; // [s]
	
	/// <summary>
	/// Set to true by BonusTypeLvlDesignator at Start and cleared again in CleanUpLevel.
	/// </summary>
	private bool bonusTypeLvl;

	public bool BonusTypeLvl {
		get {
			return bonusTypeLvl;
		}
		set {
			bonusTypeLvl = value;
		}
	}
	// -----
	// Level exiting
	private bool levelExiting;
	
	public bool LevelExiting {
		get {
			return levelExiting;
		}
		private set {
			levelExiting = value;
		}
	}
	
	/// <summary>
	/// Starts at GOLD; LvlGoldElapsed lowers it to SILVER and LvlElapsed to NONE. SetNewResults
	/// records whichever value holds when all the goals are done.
	/// </summary>
	private LEVEL_STAR starToReward = LEVEL_STAR.GOLD;
	
	public LEVEL_STAR StarToReward {
		get {
			return starToReward;
		}
		private set {
			starToReward = value;
		}
	}
	
	/// <summary>
	/// Filled from the level data by GameClockData at Start.
	/// </summary>
	private float developersTime;			// [s]
	
	public float DevelopersTime {
		get {
			return developersTime;
		}
		set {
			developersTime = value;
		}
	}
	
	private bool levelStarted;
	
	public bool LevelStarted {
		get {
			return levelStarted;
		}
		private set {
			levelStarted = value;
		}
	}
	
	private bool levelLoaded;

	public bool LevelLoaded {
		get {
			return levelLoaded;
		}
		private set {
			levelLoaded = value;
		}
	}
	
	/// <summary>
	/// Music category volume captured when the level music starts. A win dims music to 75% of it
	/// (0.8 becomes 0.6), and leaving the level restores it.
	/// </summary>
	private float musicVol;

	void OnEnable () {
		// Reset on every enable because StopLevel sets it and nothing else clears it.
		LevelExiting = false;
		
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "PlayLevelTapped");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "ContentLoaded");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "AllGoalsDone");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "LvlGoldElapsed");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "LvlElapsed");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "TapToPlayTapped");
	}
	
	void OnDisable () {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "PlayLevelTapped");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "ContentLoaded");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "AllGoalsDone");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "LvlGoldElapsed");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "LvlElapsed");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "TapToPlayTapped");
	}
	
	private void PlayLevelTapped (NotificationCenter.Notification n) {
		AudioController.PlayMusic("ingameMusic");
		AudioController.Play("forrest", 1.0f, 0.0f, 0.0f);
		// Read after PlayMusic, so it holds the category volume in effect while the level is
		// played.
		musicVol = AudioController.GetCategoryVolume("Music");

		// Gates the volume restore in LoadSceneCoroutine, so leaving before a play tap never
		// overwrites the music volume with an uncaptured value.
		LevelLoaded = true;
		
		SetLevelPlayed();
	}
	
	private void TapToPlayTapped () {
		StartLevel();
	}
	
	/// <summary>
	/// Posted once by GameClock when the remaining time drops below the silver window.
	/// </summary>
	private void LvlGoldElapsed (NotificationCenter.Notification n) {
		StarToReward = LEVEL_STAR.SILVER;
	}
	
	private void LvlElapsed (NotificationCenter.Notification n) {
		StarToReward = LEVEL_STAR.NONE;
				
		// A relaxed player keeps playing after time runs out; only the reward drops to NONE, and a
		// later win still records a result with that star.
		if (!Player.Instance.Relaxed) {
			StopLevel();
			NotificationCenter.DefaultCenter.PostNotification(gameObject, "TimeIsUp");
		}
	}
	
	private void AllGoalsDone (NotificationCenter.Notification n) {
		// Stops the level before recording the result, then dims the music and plays the
		// celebration sounds.
		StopLevel();
		SetNewResults();
		
		AudioController.SetCategoryVolume("Music", musicVol * 0.75f);
		AudioController.Play("fireworks", 1.0f, 0.0f, 0.0f);
		AudioController.Play("woohoo", 1.0f, 0.0f, 0.0f);
	}
	
	public void LoadMapPrematurely () {
		LoadMap();
	}
	
	private void StartLevel () {
		// Unpauses first, so the level starts running even if the game was left paused.
		if (Services.Pause.IsPaused()) {
			Services.Pause.UnpauseGame();
		}
		
		// The bandits can now start walking to the queen.
		Services.BanditsWalk.Pause = false; // bandits can start ('unbusyfy', actually) going to queen from now on
		AudioController.SetCategoryVolume("IngamePausableSounds", 1.0f);
		
		LevelStarted = true;
	}
	
	private void StopLevel () {
		// Used both at the end of play (a win or a time-out) and when leaving the scene. It blocks
		// further level-control requests, pauses the clock and bandit walking, mutes pausable
		// sounds and clears every worker's queued actions.
		ObjectManager.LevelControl.RequestsDisabled = true;
		
		LevelExiting = true;
		Services.Clock.Pause = true;
		Services.BanditsWalk.Pause = true;
		AudioController.SetCategoryVolume("IngamePausableSounds", 0.0f);
		
		ObjectManager.Workers.ClearAllActionsOfAllWorkers();
	}
	
	private void SetLevelPlayed () { // modify level info only if lvl id is recognized...
		// Records only the played flag, derived from the previous result, and saves the player at
		// once, so the flag persists even if the level is abandoned.
		if (MapLoadingLevelInfo.Instance.CurrentlyPlayingLevelIndex >= 0) {
			LevelResult previousResult = Player.Instance.GetLevelResult(MapLoadingLevelInfo.Instance.CurrentlyPlayingLevelIndex);
			LevelResult result = LevelResult.MakeLevelResultPlayed(previousResult);
			Player.Instance.SetLevelResult(MapLoadingLevelInfo.Instance.CurrentlyPlayingLevelIndex, result);
			
			PlayerManager.Instance.SaveCurrentPlayer();
		}
	}
	
	/// <summary>
	/// Merges the stored result with the current star and the clock's elapsed level time through
	/// ImproveLevelResult, then saves the player.
	/// </summary>
	private void SetNewResults () {
		LevelResult previousResult = Player.Instance.GetLevelResult(MapLoadingLevelInfo.Instance.CurrentlyPlayingLevelIndex);
		LevelResult newResult = LevelResult.ImproveLevelResult(
			previousResult,
			StarToReward,
			ObjectManager.GameClock.LvlElapsedTime);
		Player.Instance.SetLevelResult(MapLoadingLevelInfo.Instance.CurrentlyPlayingLevelIndex, newResult);
		
		PlayerManager.Instance.SaveCurrentPlayer();
	}
	
	public void LoadMap () {
		StartCoroutine(LoadSceneCoroutine("LoadingMap"));
	}
	
	public void LoadOutro () {
		StartCoroutine(LoadSceneCoroutine("Outro"));
	}
	
	public void ReloadLevel () {
		StartCoroutine(LoadSceneCoroutine("LoadingLevel"));
	}
	
	/// <summary>
	/// Runs in a fixed order: stop the level, restore the music volume saved at play time, post
	/// LevelExitting, clean up level objects, unpause, wait 0.1 s, then load the scene.
	/// </summary>
	IEnumerator LoadSceneCoroutine (string sceneName) {
		StopLevel();
		if (LevelLoaded) AudioController.SetCategoryVolume("Music", musicVol);
		NotificationCenter.DefaultCenter.PostNotification(gameObject, "LevelExitting");
		
		CleanUpLevel();
		
		if (Services.Pause.IsPaused()) {
			Services.Pause.UnpauseGame(); // game must be running, so the tap events can get through to all objects to clean up...
		}
		
		yield return new WaitForSeconds(0.1f);
		
		Services.Scene.StandardLoadScene(sceneName);
	}
	
	/// <summary>
	/// Also clears the bonus flag, so the next level is non-bonus unless its own designator sets it
	/// again.
	/// </summary>
	private void CleanUpLevel () { // deactivate all level specific objects
		ObjectManager.Wizard.CancelAllSpellEffects();
		ObjectManager.Workers.RemoveAllWorkers();
		
		BonusTypeLvl = false;
	}
}
