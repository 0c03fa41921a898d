/*
 * Decides whether to show a Unity ad before the next map level. Ads are considered only when the
 * AdsRemoved preference is 0 and the selected level index is above 5. Every path ends in
 * MapManager.LoadNextLevel, either directly or from the ad's result callback.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using UnityEngine.Advertisements;

public class ShowUnityAdButton : MonoBehaviour {
	
	public MapManager MapManager;
	[SerializeField] public string GameID_iOS;
	[SerializeField] public string GameID_Android;

    private FsmInt turns;
	private FsmInt health;
	private FsmBool offerAvalable;

	void Awake(){
	}  

    // Use this for initialization
    void Start () {
        // Initializes with GameID_Android and test mode off.
        Advertisement.Initialize(GameID_Android, false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void ShowAds()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so ads stay on until AdsRemoved is
        // stored with another value.
        if (PlayerPrefs.GetInt("AdsRemoved") == 0 && MapManager.SelectedMapLevelButton.levelIndex > 5)
        {
            Debug.Log("Want to show ad, now!");
            if (Advertisement.isReady())
            {
                ShowOptions options = new ShowOptions();
                // Pauses the game while the ad is on screen.
                options.pause = true;
                options.resultCallback = (result) => {
                    Debug.Log("Showing Ad..");
                    // finished, skipped or failed: the level loads, as when no ad is ready
                    MapManager.LoadNextLevel();
                };
                Advertisement.Show(null, options);
            }
            else{
                Debug.Log("No Add found ... go ahead for free...");
                MapManager.LoadNextLevel();
            }
        }
        else{
            MapManager.LoadNextLevel();
        }
    }
}
